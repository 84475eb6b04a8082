// Stand-in of the script engine: shows the script's text through the message notifier, interprets no script language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Produire.TypeModel;

namespace Produire
{
	public static class RuntimeHelper {
		public static void InitApp() {
		}
	}

	public class ProduireFile {
		internal string Name, Text;
		public static ProduireFile Load(Assembly assembly, string nameSpace, string name) {
			Stream stream = assembly.GetManifestResourceStream(nameSpace + "." + name);
			if (stream == null) return null;
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
				return new ProduireFile { Name = name, Text = reader.ReadToEnd() };
			}
		}
	}

	public class ScriptEngine {
		static string notifierName;
		public string[] ApplicationArguments { get; set; }
		public static void SetMessageNotifierName(string name) {
			notifierName = name;
		}
		public static void SetEngineEnvironmentName(string name) {
		}
		public void LoadAppResource(string baseName) {
		}
		public void Run(ProduireFile file, PluginManager pm) {
			int comma = notifierName.IndexOf(',');
			Type type = pm.plugins[notifierName.Substring(comma + 1).Trim()].GetType(notifierName.Substring(0, comma), true);
			type.GetMethod("Show").Invoke(Activator.CreateInstance(type), new object[] { file.Text, file.Name });
		}
	}
}

namespace Produire.TypeModel
{
	public class PluginManager {
		internal Dictionary<string, Assembly> plugins = new Dictionary<string, Assembly>(new SimpleNameComparer());
		public static Dictionary<string, Assembly> GetResourceAssemblies(Dictionary<string, Assembly> list) {
			Dictionary<string, Assembly> found = new Dictionary<string, Assembly>(new SimpleNameComparer());
			foreach (KeyValuePair<string, Assembly> entry in list) {
				if (entry.Value != null) found[entry.Key] = entry.Value;
			}
			return found;
		}
		public void LoadAsStandard(Assembly assembly, string fileName) {
			plugins[assembly.FullName] = assembly;
		}
	}

	// The stand-ins carry no public key, so assemblies are matched by their simple name.
	class SimpleNameComparer : IEqualityComparer<string> {
		public bool Equals(string x, string y) {
			return new AssemblyName(x).Name == new AssemblyName(y).Name;
		}
		public int GetHashCode(string name) {
			return new AssemblyName(name).Name.GetHashCode();
		}
	}
}
