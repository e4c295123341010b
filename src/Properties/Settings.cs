/*
 * Typed properties over the framework's settings store; each getter casts and each setter writes
 * the entry of the same name. Until a value has been saved, the entry holds the text of its
 * DefaultSettingValue converted to the property's type. Callers read and write through Default,
 * then call Save to persist every entry.
 */
namespace RalneZo.Properties
{
	/// <summary>
	/// The user's settings, kept by the framework's settings provider in the user's profile.
	/// </summary>
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that calls from several threads are serialized, and
		/// Default hands out only this one wrapped instance.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Marks every value as changed before saving: Mono's settings provider writes the values that
		/// were not changed as empty ones.
		/// </summary>
		public override void Save()
		{
			foreach (System.Configuration.SettingsProperty property in Properties)
			{
				// The value read is written straight back, so nothing changes in memory, but the
				// indexer's setter flags the entry, and a value still at its default is then
				// written out like any other.
				this[property.Name] = this[property.Name];
			}
			base.Save();
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("Все")]
		public string LogFilter
		{
			get { return (string)this["LogFilter"]; }
			set { this["LogFilter"] = value; }
		}

		/// <summary>
		/// The attribute text is turned into a DateTime, midnight of that day, when no saved value
		/// exists.
		/// </summary>
		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("2021-01-01")]
		public System.DateTime DateForReportGeneralProfit
		{
			get { return (System.DateTime)this["DateForReportGeneralProfit"]; }
			set { this["DateForReportGeneralProfit"] = value; }
		}

		/// <summary>
		/// Unlike the date above, this default carries a time of day as well.
		/// </summary>
		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("2021-01-01 00:00:00")]
		public System.DateTime TimeForStats
		{
			get { return (System.DateTime)this["TimeForStats"]; }
			set { this["TimeForStats"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("0")]
		public int Delay
		{
			get { return (int)this["Delay"]; }
			set { this["Delay"] = value; }
		}

		/// <summary>
		/// The proxy port is kept as text like the other proxy fields, so it is not checked as a
		/// number here.
		/// </summary>
		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string proxy_ip
		{
			get { return (string)this["proxy_ip"]; }
			set { this["proxy_ip"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string proxy_port
		{
			get { return (string)this["proxy_port"]; }
			set { this["proxy_port"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string proxy_login
		{
			get { return (string)this["proxy_login"]; }
			set { this["proxy_login"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string proxy_password
		{
			get { return (string)this["proxy_password"]; }
			set { this["proxy_password"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string ApiKey
		{
			get { return (string)this["ApiKey"]; }
			set { this["ApiKey"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string SecretKey
		{
			get { return (string)this["SecretKey"]; }
			set { this["SecretKey"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string Steamid
		{
			get { return (string)this["Steamid"]; }
			set { this["Steamid"] = value; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string STEsecretkey
		{
			get { return (string)this["STEsecretkey"]; }
			set { this["STEsecretkey"] = value; }
		}
	}
}
