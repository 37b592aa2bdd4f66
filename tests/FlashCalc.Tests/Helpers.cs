using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlashCalc.Tests
{
	/// <summary>
	/// Reaches FormMain's private members by reflection, pumps its messages, and answers the
	/// modal dialogs that it opens.
	/// </summary>
	public static class Helpers
	{
		private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static string ParameterPath
		{
			get { return Application.StartupPath + "\\" + "Parameter.xml"; }
		}

		/// <summary>
		/// Builds the main window as Main does, with no Parameter.xml left by another test.
		/// </summary>
		public static FormMain Start()
		{
			File.Delete(ParameterPath);
			FormMain F = new FormMain();
			F.Show();
			Application.DoEvents();
			return F;
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, Any).Invoke(o, args);
		}

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		public static void Set(object o, string name, object value)
		{
			o.GetType().GetField(name, Any).SetValue(o, value);
		}

		public static void Click(object o, string handler)
		{
			Call(o, handler, null, EventArgs.Empty);
		}

		public static void Key(FormMain F, string keys)
		{
			foreach (char c in keys)
			{
				Call(F, "FormMain_KeyPress", F, new KeyPressEventArgs(c));
			}
		}

		public static void Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}

		/// <summary>
		/// Hands each dialog that opens over FormMain to answer, once, from a timer that also runs
		/// inside the dialog's modal loop. Dispose it to stop.
		/// </summary>
		public static System.Windows.Forms.Timer Answer(Action<Form> answer)
		{
			HashSet<Form> Seen = new HashSet<Form>();
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer();
			T.Interval = 20;
			T.Tick += delegate
			{
				foreach (Form D in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!(D is FormMain) && D.Visible && Seen.Add(D))
					{
						answer(D);
					}
				}
			};
			T.Start();
			return T;
		}

		/// <summary>
		/// Gives values to the options dialog as a user does, and confirms them with OK.
		/// </summary>
		public static void Options(FormMain F, Action<FormOption> fill)
		{
			using (Answer(D => { fill((FormOption)D); D.AcceptButton.PerformClick(); }))
			{
				Click(F, "menuItemOption_Click");
			}
		}
	}
}
