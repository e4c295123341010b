namespace RalneZo.Properties
{
	/// <summary>
	/// The program's resources, embedded in the assembly. crypto_dark.ico is a blank placeholder for
	/// the window icon, whose art is missing.
	/// </summary>
	internal class Resources
	{
		internal static System.Drawing.Icon crypto_dark
		{
			get { return new System.Drawing.Icon(typeof(Resources).Assembly.GetManifestResourceStream("RalneZo.Properties.crypto_dark.ico")); }
		}
	}
}
