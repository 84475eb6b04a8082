using System;
using System.Reflection;
using System.Runtime.CompilerServices;

// Hooks sanmozi2's HandleException through its static constructor, then dies of an unhandled exception.
class Crash {
	static void Main(string[] args) {
		Type app = Assembly.LoadFrom(args[0]).GetType("sanmozi2.メイン種類");
		RuntimeHelpers.RunClassConstructor(app.TypeHandle);
		throw new InvalidOperationException("unhandled");
	}
}
