// A fresh run of the player for each test: the game, the stand-in and the player are loaded anew, so
// that every static starts as in a new process, with a data folder of its own.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

public class Game : IDisposable
{
	/// <summary>
	/// Only these assemblies are loaded anew for each Game. Every other assembly is shared from the
	/// default context.
	/// </summary>
	static readonly string[] Own = { "Player", "Game", "UnityEngine", "UnityScript.Lang" };

	class Context : AssemblyLoadContext
	{
		/// <summary>
		/// A collectible context, so Dispose can unload it together with every static it holds.
		/// </summary>
		public Context() : base(true) { }
		protected override Assembly Load(AssemblyName name)
		{
			// Returning null hands the name back to the default context.
			return Array.IndexOf(Own, name.Name) >= 0 ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
		}
	}

	readonly Context context = new Context();
	readonly object player;
	public readonly string Data;
	public string Shown = "";

	public Game(string data = null)
	{
		// A fresh folder per Game unless one is given, so runs never see each other's saves.
		// Dispose deletes it either way.
		Data = data ?? Path.Combine(Path.GetTempPath(), "turtles-" + Guid.NewGuid().ToString("N"));
		// Set before the player is created and started, so the data folder and seed are already in
		// place then.
		Set("UnityEngine.PlayerLoop.dataFolder", Data);
		Set("UnityEngine.PlayerLoop.Seed", 1);
		player = Activator.CreateInstance(Type("Player"));
		Shown = Call("Start");
	}

	/// <summary>
	/// Searches the assemblies in the order of Own, and the first one holding the name wins.
	/// </summary>
	public Type Type(string name)
	{
		foreach (string asm in Own)
		{
			// This goes through Load above, so the type comes from this Game's own copy.
			Type t = context.LoadFromAssemblyName(new AssemblyName(asm)).GetType(name);
			if (t != null) return t;
		}
		throw new ArgumentException("no type " + name);
	}

	string Call(string method, params object[] args) { return (string)player.GetType().GetMethod(method).Invoke(player, args); }

	// Runs the player's commands, one a line; returns what the player printed for them.
	public string Run(params string[] commands)
	{
		// Cleared on each call, so the result holds only this batch's output.
		Shown = "";
		foreach (string c in commands) Shown += Call("Run", c);
		return Shown;
	}

	/// <summary>
	/// Splits at the last dot: "UnityEngine.PlayerLoop.quit" gives ("UnityEngine.PlayerLoop",
	/// "quit"). A path with no dot throws.
	/// </summary>
	static (string, string) Split(string path) { int dot = path.LastIndexOf('.'); return (path.Substring(0, dot), path.Substring(dot + 1)); }

	// A static of the game by "Type.member"; a method of that name is called with the arguments.
	public dynamic Get(string path, params object[] args)
	{
		(string type, string member) = Split(path);
		Type t = Type(type);
		// A field is tried first, then a property, then a method. A plain value comes back as the
		// live object, so an array can be changed in place.
		BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
		FieldInfo f = t.GetField(member, all);
		if (f != null) return f.GetValue(null);
		PropertyInfo p = t.GetProperty(member, all);
		return p != null ? p.GetValue(null) : t.GetMethod(member, all).Invoke(null, args);
	}

	public void Set(string path, object value)
	{
		(string type, string member) = Split(path);
		Type t = Type(type);
		FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
		// With no field of that name, a public static method of that name is called with the value
		// as its one argument.
		if (f != null) f.SetValue(null, value);
		else t.GetMethod(member).Invoke(null, new[] { value });
	}

	public void Dispose()
	{
		// Unloading only completes once nothing still refers to the context's types.
		context.Unload();
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
