// Does the engine's part for the game's scripts on the stand-ins of stubs/: builds each scene by
// its build index, plays one frame a command read from standard input, and prints what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// HashSet.Add returns true only the first time, so Call("Start", started.Add) runs each
// component's Start once, on its first frame.
var started = new HashSet<Component>();
// Set only in stages; "touch" is refused while it is null.
life player = null;

GameObject Add(string name)
{
    var obj = new GameObject(name);
    GameObject.scene.Add(obj);
    return obj;
}

void Load(int index)
{
    // Cleared first, so a request that has already been served is not loaded again.
    Application.levelToLoad = -1;
    GameObject.scene.Clear();
    player = null;
    Console.WriteLine("level " + index);
    if (index == 0) {
        Add("Title").AddComponent<start>();
    } else if (index == 53) {
        Add("GameOver").AddComponent<Die>();
    } else if (index >= 2 && index <= 52) {
        // The build index maps to the stage type one lower: index 2 builds stage1, and index 52
        // builds stage51.
        Add("Stage").AddComponent(typeof(life).Assembly.GetType("stage" + (index - 1)));
        player = Add("Player").AddComponent<life>();
        var crate = Add("Crate");
        crate.tag = "BOX";
        crate.transform.position = new Vector3(2, 0, 5);
        crate.AddComponent<BOX>().explosionPrefab = new GameObject("Explosion");
        var enemy = Add("Enemy");
        enemy.tag = "Target";
        enemy.transform.position = new Vector3(-2, 0, 5);
        Add("Wall").transform.position = new Vector3(0, 0, 10);
    }
}

void Call(string method, Func<Component, bool> which)
{
    // Snapshots of the scene and of each component list let scripts add or destroy objects
    // mid-pass; objects added during a pass wait for the next call.
    foreach (var component in GameObject.scene.ToArray().SelectMany(obj => obj.components.ToArray()).Where(which)) {
        // Only public parameterless methods match; a component without one is skipped.
        component.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(component, null);
    }
}

void Frame()
{
    GUI.labels.Clear();
    Call("Start", started.Add);
    Call("Update", component => true);
    Call("OnGUI", component => true);
    // A click counts for one frame only.
    Input.buttonsDown.Clear();
    // When a script asked for a level, that level is loaded and a fresh frame is played, so only
    // the new scene gets printed.
    if (Application.levelToLoad >= 0) {
        Load(Application.levelToLoad);
        Frame();
        return;
    }
    foreach (var (rect, text, style) in GUI.labels) {
        Console.WriteLine("label \"" + text + "\" at " + rect);
    }
    foreach (var obj in GameObject.scene) {
        Console.WriteLine(obj.name + " at " + obj.transform.position);
    }
}

Load(0);
Frame();
string line;
while ((line = Console.ReadLine()) != null) {
    Console.WriteLine("> " + line);
    // The input "shoot Crate" gives the command "shoot" and the argument "Crate".
    var words = line.Split(' ', 2);
    var arg = words.Length > 1 ? words[1].Trim() : "";
    // The first object with that name is chosen; target is null when none matches.
    var target = GameObject.scene.Find(obj => obj.name == arg);
    if (words[0] == "click" && int.TryParse(arg, out var button)) {
        Input.buttonsDown.Add(button);
    } else if (words[0] == "load" && int.TryParse(arg, out var level)) {
        Load(level);
    } else if (words[0] == "shoot" && target != null) {
        Add("Bullet").AddComponent<bullet>().OnCollisionEnter(new Collision { gameObject = target });
    } else if (words[0] == "touch" && target != null && player != null) {
        player.OnTriggerEnter(new Collider { gameObject = target });
    } else {
        // A rejected line plays no frame.
        Console.Error.WriteLine("unknown command or name: " + line);
        continue;
    }
    Frame();
}
