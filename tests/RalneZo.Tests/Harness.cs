using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;
using RalneZo.Properties;
using WinFormsApp2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneZo.Tests
{
	/// <summary>
	/// Each test gets a fresh working folder holding the sample exchange account, the user's settings
	/// kept in a folder of this run, and the licence-server stand-in reached through the proxy fields.
	/// </summary>
	public abstract class Harness : IDisposable
	{
		public static readonly string Port = FreePort().ToString();
		private static readonly string Run = Path.Combine(Path.GetTempPath(), "ralnezo-tests-" + Guid.NewGuid().ToString("N"));
		protected readonly string Folder = Path.Combine(Run, Guid.NewGuid().ToString("N"));
		protected readonly List<string> Messages = new List<string>();
		private readonly Queue<string> answers = new Queue<string>();
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so it fires while a modal dialog's own
		/// loop or Pump dispatches messages.
		/// </summary>
		private readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 30 };
		private readonly List<Form1> forms = new List<Form1>();
		protected Form1 Form;

		static Harness()
		{
			// On Mono the local application data folder, where user settings are kept, follows
			// this variable, so runs use a profile of their own.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Run, "profile"));
			new Thread(() => LicenseServer.Program.Main(new[] { Port })) { IsBackground = true }.Start();
		}

		protected Harness()
		{
			// Continuations of the form's awaits are posted to this thread and run only while
			// messages are pumped.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// Pooled connections for the same relative Data Source could still point at the
			// previous test's db.db3.
			SqliteConnection.ClearAllPools();
			Directory.CreateDirectory(Folder);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exchange.json"), Path.Combine(Folder, "exchange.json"));
			Directory.SetCurrentDirectory(Folder);
			Settings s = Settings.Default;
			s.ApiKey = "sample-api-key";
			s.SecretKey = "sample-secret-key";
			s.Steamid = s.STEsecretkey = s.proxy_login = s.proxy_password = "";
			s.proxy_ip = "127.0.0.1";
			s.proxy_port = Port;
			s.LogFilter = "Все";
			s.Delay = 0;
			s.DateForReportGeneralProfit = new DateTime(2021, 1, 1);
			s.Save();
			answering.Tick += AnswerOpenDialog;
			answering.Start();
		}

		public void Dispose()
		{
			answering.Dispose();
			foreach (Form1 form in forms)
			{
				// The stats timer is disposed by hand before the form itself.
				form.working = false;
				form.timerStats.Dispose();
				form.Dispose();
			}
			Directory.SetCurrentDirectory(Run);
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>Starts the window as Program does, with the given pairs stored in db.db3 first.</summary>
		protected Form1 Open(params string[] pairs)
		{
			if (pairs.Length > 0)
			{
				// A throwaway window is opened first so that the insert below finds db.db3 with
				// its items table.
				new Form1().Dispose();
				foreach (string pair in pairs)
				{
					Sql("insert into items (name, b_on, s_on, timeframe, period, profitpercent, s_summ, buy_cnt, coef_m, percent_buy, sellWhenAvgDrop, MABuyData, MASellData) values ($p0, 0, 0, '5m', 5, 1, 17, 7, '1', 5, 1, 4, 4)", pair);
				}
			}
			Form = new Form1();
			forms.Add(Form);
			Form.Show();
			// The pause lets the window finish loading on the message loop.
			Pump(100);
			return Form;
		}

		/// <summary>Opens the window and logs in with the sample account's keys.</summary>
		protected Form1 LoggedIn(params string[] pairs)
		{
			Open(pairs);
			Click("logIn");
			Until(() => Log.Contains("Нет подписки"));
			return Form;
		}

		/// <summary>Queues answers for the prompts that the next actions open.</summary>
		protected void Answer(params string[] texts)
		{
			foreach (string text in texts)
			{
				answers.Enqueue(text);
			}
		}

		private void AnswerOpenDialog(object sender, EventArgs e)
		{
			// Every visible modal window other than the main one is handled. One with a text box
			// is a prompt, answered from the queue (empty text once it runs out) and confirmed
			// with its first button. Any other is taken as a message box.
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && f.Visible && f.Modal).ToList())
			{
				TextBox box = dialog.Controls.OfType<TextBox>().FirstOrDefault();
				if (box != null)
				{
					box.Text = answers.Count > 0 ? answers.Dequeue() : "";
					dialog.Controls.OfType<Button>().First().PerformClick();
				}
				else
				{
					// The message text is gathered from the dialog's string fields by reflection
					// and joined with |.
					Messages.Add(string.Join("|", Fields(dialog).OfType<string>()));
					dialog.Close();
				}
			}
		}

		private static IEnumerable<object> Fields(object o)
		{
			return o.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(f => f.GetValue(o));
		}

		protected static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		protected static void Until(Func<bool> condition, int ms = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!condition())
			{
				// Fails the test once ms milliseconds pass, 15 s by default.
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(5);
			}
			// The extra pump lets lines logged just after the condition arrive.
			Pump(50);
		}

		protected T Get<T>(string field)
		{
			return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		protected object Call(string method, params object[] args)
		{
			return typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
		}

		protected void Click(string button)
		{
			Get<Button>(button).PerformClick();
			Pump(50);
		}

		/// <summary>Ends an edit of a grid cell with the value given.</summary>
		protected void Edit(int row, string column, object value)
		{
			Grid.Rows[row].Cells[column].Value = value;
			// Setting Value does not raise CellEndEdit, so the handler is called by reflection
			// with the column's index and the row.
			Call("dataGridView1_CellEndEdit", Grid, new DataGridViewCellEventArgs(Grid.Columns[column].Index, row));
			Pump(20);
		}

		protected string Log => Get<TextBox>("textBox1").Text;

		protected DataGridView Grid => Get<DataGridView>("dataGridView1");

		/// <summary>
		/// Column 0 holds the pair name, or *** on the star row.
		/// </summary>
		protected List<string> GridNames => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();

		protected Item Pair(string name) => Form.Items.Find(i => i.name == name);

		protected JObject Account => JObject.Parse(File.ReadAllText("exchange.json"));

		protected static List<object[]> Sql(string sql, params object[] values)
		{
			List<object[]> rows = new List<object[]>();
			// The relative path resolves in the current directory, which the constructor set to
			// the test's folder.
			using (SqliteConnection db = new SqliteConnection("Data Source=db.db3;"))
			{
				db.Open();
				SqliteCommand command = new SqliteCommand(sql, db);
				for (int i = 0; i < values.Length; i++)
				{
					// Values bind to $p0, $p1 and so on, in the order given.
					command.Parameters.AddWithValue("$p" + i, values[i]);
				}
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						// GetValues gives SQLite's own types: integers as long, reals as double,
						// text as string.
						reader.GetValues(row);
						rows.Add(row);
					}
				}
			}
			return rows;
		}
	}
}
