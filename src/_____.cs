/*
 * Starts a Windows Forms app that runs a script bundled in its own assembly. The static
 * constructor loads four library assemblies from byte arrays in the resource set, caches them by
 * full name in list, and hooks AssemblyResolve so later requests are served from the same
 * resources. Main calls 起動, whose RunCode hands the cached assemblies to a plugin manager, unhooks
 * the resolver, configures the script engine and runs the script.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using Produire;

namespace sanmozi2
{
	public partial class メイン種類 {
		/// <summary>
		/// Maps assembly full names to loaded assemblies; a null value marks a name that was
		/// already tried.
		/// </summary>
		public static Dictionary<string, Assembly> list = new Dictionary<string, Assembly>();
		private static ResourceManager rm = new ResourceManager("sanmozi2.PApplication", typeof(メイン種類).Assembly);
		static メイン種類() {
			AppDomain.CurrentDomain.UnhandledException += HandleException;
			Assembly assembly = Assembly.Load((byte[])rm.GetObject("utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
			list[assembly.FullName] = assembly;
			assembly = Assembly.Load((byte[])rm.GetObject("Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
			list[assembly.FullName] = assembly;
			assembly = Assembly.Load((byte[])rm.GetObject("Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
			list[assembly.FullName] = assembly;
			assembly = Assembly.Load((byte[])rm.GetObject("Produire.CoreLibrary, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
			list[assembly.FullName] = assembly;
			// Hooked only after the four preloads have filled list.
			AppDomain.CurrentDomain.AssemblyResolve += Resolve;
		}
		static Assembly Resolve(object s, ResolveEventArgs e) {
			string aName = e.Name;
			if (!list.ContainsKey(aName)) {
				// Storing null first means a failed or repeated lookup of this name returns the
				// cached null without reading the resource again.
				list[aName] = null;

				try {
					Assembly assembly = Assembly.Load((byte[])rm.GetObject(aName));
					// Keyed by the loaded assembly's FullName, so if that differs from the
					// requested name, list[aName] stays null.
					list[assembly.FullName] = assembly;
				} catch {
				}
			}
			return list[aName];
		}
		internal void RunCode(string[] args) {
			list = Produire.TypeModel.PluginManager.GetResourceAssemblies(list);
			// From here on, unresolved names are no longer served from the resources.
			AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
			Produire.TypeModel.PluginManager pm = new Produire.TypeModel.PluginManager();
			pm.LoadAsStandard(list["utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"utopiat.Host.dll");
			pm.LoadAsStandard(list["Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"Produire.Core.dll");
			pm.LoadAsStandard(list["Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"Produire.WinControl.dll");
			pm.LoadAsStandard(list["Produire.CoreLibrary, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"Produire.CoreLibrary.dll");
			Assembly assembly = Assembly.GetEntryAssembly();
			ScriptEngine.SetMessageNotifierName("Produire.CoreLibrary.WinFormMessageNotifier, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
			ScriptEngine.SetEngineEnvironmentName("Produire.WinFormAppEnvironment, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
			ScriptEngine sEngine = new ScriptEngine();
			sEngine.ApplicationArguments = args;
			sEngine.LoadAppResource("sanmozi2.PApplication");
			ProduireFile file = ProduireFile.Load(assembly, "sanmozi2","三文字.rdrx");
			// If the script cannot be loaded, RunCode returns without running anything.
			if (file != null) {
				sEngine.Run(file, pm);
			}
		}
		public static void 起動(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			RuntimeHelper.InitApp();
			メイン種類 app = new メイン種類();
			app.RunCode(args);
		}
		[STAThread]
		public static void Main(string[] args) {
			起動(args);
		}
	}
}
