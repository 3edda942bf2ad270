// Plays the engine's part: builds each scene from the game's scripts and runs frames from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Starts on the menu, level 0; the Scenes static constructor fills Engine.scenes before Load
// indexes it.
Scenes.Load(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    // A trailing number is the frame count: "W 10" holds W for 10 frames, and an empty line runs
    // one frame with no keys, since All is true on no words.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int frames = 1;
    if (words.Count > 0 && int.TryParse(words[^1], out int count))
    {
        frames = count;
        words.RemoveAt(words.Count - 1);
    }
    var command = words.FirstOrDefault();
    var menu = Scenes.Find("menu")?.GetComponent<ButtonManager>();
    var x = Scenes.Find(words.ElementAtOrDefault(1));
    // The third word defaults to player, so "enter Crystal" triggers the first active Crystal with
    // the player.
    var y = Scenes.Find(words.ElementAtOrDefault(2) ?? "player");
    var keys = new KeyCode[0];
    // A command whose menu or object is missing falls through to the key test, fails there, and
    // the line is rejected.
    if (command == "play" && menu != null)
        menu.Play();
    else if (command == "quit" && menu != null)
        menu.Quit();
    else if ((command == "enter" || command == "exit") && x != null && y != null)
        Engine.Trigger(x, y, command == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
    else if (command == "land" && y != null)
        Engine.Send(y, "OnCollisionEnter", new Collision());
    else if (words.All(word => Enum.IsDefined(typeof(KeyCode), word)))
        keys = words.Select(Enum.Parse<KeyCode>).ToArray();
    else
    {
        Console.WriteLine("can't read that line, or no such object: " + line);
        continue;
    }
    // The keys are held in every frame of the run, but they count as newly pressed only where the
    // previous frame did not hold them, so at most in its first frame.
    Scenes.Run(frames, keys);
    Console.WriteLine(Engine.scenes[Engine.loaded]);
    // Parts an object lacks print as empty, and TrimEnd drops the spaces they leave.
    foreach (var o in Engine.objects.Where(o => o.active))
        Console.WriteLine($"  {o.name} {Show(o.transform.position)} {o.GetComponent<Text>()?.text} {o.GetComponent<Animator>()?.state} {Show(o.GetComponent<Rigidbody>()?.force)}".TrimEnd());
}

static string Show(Vector3? v) => v is Vector3 p ? $"({p.x:0.##}, {p.y:0.##}, {p.z:0.##})" : "";

public static class Scenes
{
    /// <summary>
    /// Each name's index is its level number, so LoadLevel("Win") requests level 2.
    /// </summary>
    static Scenes() => Engine.scenes = new[] { "menu", "level", "Win" };

    public static void Load(int level)
    {
        Engine.Load(level);
        if (Engine.scenes[level] == "menu")
            new GameObject("menu").AddComponent<ButtonManager>();
        else if (Engine.scenes[level] == "Win")
            new GameObject("Win").AddComponent<endScene>();
        else
            Level();
    }

    /// <summary>
    /// A scene requested during a frame loads right after that frame, and the remaining frames run
    /// in the new scene.
    /// </summary>
    public static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
            if (Engine.requested >= 0)
                Load(Engine.requested);
        }
    }

    /// <summary>
    /// Destroyed or deactivated objects are skipped; among objects with the same name, the first
    /// one created wins.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.active);

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    /// <summary>
    /// Objects are created in this order, which is also the order in which their scripts get Start
    /// and Update.
    /// </summary>
    static void Level()
    {
        var player = new GameObject("player");
        var rb = player.AddComponent<Rigidbody>();
        var anim = player.AddComponent<Animator>();
        var movement = player.AddComponent<Movement>();
        movement.player = player.transform;
        movement.rb = rb;
        movement.anim = anim;
        movement.speed = 0.1f;
        movement.angle = 90;
        movement.Direction = 1;
        movement.jumpforce = 300;
        var attack = player.AddComponent<PlayerAttack>();
        attack.anim = anim;
        attack.rb = rb;
        var cc = player.AddComponent<CrystalCollections>();
        cc.crystalText = Label("crystals");
        var finish = player.AddComponent<FinishGame>();
        finish.cc = cc;
        finish.Prompt = Label("prompt");
        finish.text = finish.Prompt.gameObject;
        var hm = player.AddComponent<HealthManager>();
        hm.playerHealth = 100;
        hm.enemyHealth = 20;
        hm.player = player;
        hm.HealthText = Label("health");
        var timer = new GameObject("timer").AddComponent<Timer>();
        timer.timertext = timer.gameObject.AddComponent<Text>();
        timer.timerf = 120;
        new GameObject("syth");
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 2, -5);
        camera.AddComponent<Follow>().player = player;
        for (int i = 1; i <= 10; i++)
        {
            var crystal = new GameObject("Crystal");
            // x alternates between 2 and -2 (for i = 1: 1 % 2 * 4 - 2 = 2), while z runs 3, 6, ...
            // 30.
            crystal.transform.position = new Vector3(i % 2 * 4 - 2, 0, 3 * i);
            crystal.AddComponent<UpAndDown>();
            crystal.AddComponent<DestroyCrystal>();
        }
        var enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(10, 0, 10);
        var ai = enemy.AddComponent<simpleai>();
        ai.enemy = enemy.transform;
        ai.target = player.transform;
        ai.speed = 2;
        ai.Stopdist = 1.5f;
        ai.hm = hm;
        enemy.AddComponent<TakeDamage>().hm = hm;
        hm.enemy = enemy;
        new GameObject("Portal").transform.position = new Vector3(0, 0, -3);
        new GameObject("DeathBarrier").AddComponent<DeathBarrier>().Player = player;
        // Sending the landing message also starts every script before the first frame, since Send
        // first runs Start on scripts not yet started.
        Engine.Send(player, "OnCollisionEnter", new Collision());
    }
}
