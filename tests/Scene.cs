using System.IO;
using UnityEngine;
using Xunit;

//the engine stand-in is global, like the engine: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each test starts from a cleared scene, with the log kept
public abstract class Scene {

	protected StringWriter log = new StringWriter();

	protected Scene () {
		Host.Start("Office");
		Host.log = log;
	}

	/// <summary>
	/// The appended newline makes a match end a log line, so 'sound Lamp' misses 'sound LampLight'.
	/// </summary>
	protected void Saw (string line) { Assert.Contains(line + log.NewLine, log.ToString()); }
	protected void NotSaw (string line) { Assert.DoesNotContain(line + log.NewLine, log.ToString()); }

	protected void Key (KeyCode key) {
		Host.Press(key);
		Host.Frame();
	}

	//look at the thing and press E
	protected void Use (string name) {
		Program.Look(name);
		Key(KeyCode.E);
	}

	protected static GameObject Make (string name) { return Program.Make(name, 0, 0, 0); }
}
