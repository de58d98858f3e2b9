// The host's part for the scripts in src/, run on the engine's plain stand-in in stubs/: builds the
// scene in code as the engine would load it, plays each line of standard input as frames and prints
// the state after each line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Build makes one object per name, active only for CronOk and PanelMenu, and Print lists the
    /// active ones in this order. The panels have no collider, so they never get a line of their
    /// own.
    /// </summary>
    static readonly string[] Panels = { "CronOk", "CronAlerta", "GameOver", "Win", "PanelMenu", "PanelOpciones" };

    /// <summary>
    /// Input is read until it ends or until a script asks to quit. State is printed only after
    /// lines that Play reports as played, so blank lines, # lines and lines with an unknown first
    /// token print nothing.
    /// </summary>
    public static void Main()
    {
        Build();
        for (string line; !Host.QuitAsked && (line = Console.ReadLine()) != null;)
            if (Play(line)) Print();
    }

    /// <summary>A remaining object of the scene by name, active or not.</summary>
    public static GameObject Get(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    public static void Build()
    {
        // Host.NewScene clears every object, routine, input and record first, so Build can run
        // again for a fresh scene, as each test does.
        Host.NewScene();
        // Panels are made before anything refers to them, because Get finds only objects that
        // already exist. Get also finds inactive ones, which GameObject.Find would skip.
        foreach (string panel in Panels) Make(panel, Vector3.zero).SetActive(panel == "CronOk" || panel == "PanelMenu");

        GameObject player = Make("Player", Vector3.zero, "Player");
        player.AddComponent<CharacterController>();
        Animator animator = player.AddComponent<Animator>();
        PlayerController controller = player.AddComponent<PlayerController>();
        PickUpPieces pieces = player.AddComponent<PickUpPieces>();
        PickUpObjet objets = player.AddComponent<PickUpObjet>();
        player.AddComponent<PushRigibodyes>().pushForce = 10;
        PlayerFight playerFight = player.AddComponent<PlayerFight>();
        playerFight.life = 3;
        playerFight.damage = 1;
        // The zone is a child one unit ahead of the player, so through Transform its world
        // position moves and turns with the player.
        GameObject zone = Make("InteractionZone", new Vector3(0, 0, 1), "PlayerInteractionZone", player);
        Box(zone, Vector3.one, true);
        pieces.InteractionZone = objets.InteractionZone = zone.transform;

        GameObject cameraObject = Make("Main Camera", new Vector3(0, 3, -6));
        Camera camera = cameraObject.AddComponent<Camera>();
        Camara camara = cameraObject.AddComponent<Camara>();
        camara.offset = new Vector3(0, 3, -6);
        camara.lerpValue = 0.5f;
        camara.sensibilidad = 2;
        cameraObject.AddComponent<CursorChanged>().textura = new Texture2D { name = "cursor" };
        controller.speed = 5;
        controller.gravity = 9.8f;
        controller.jumpForce = 5;
        controller.playerAnimatorController = animator;
        controller.pick = pieces;
        // mainCamera is not public, so it is set by reflection. If the field is renamed, GetField
        // returns null and the SetValue call then throws.
        typeof(PlayerController).GetField("mainCamera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, camera);

        GameController game = Make("GameController", Vector3.zero).AddComponent<GameController>();
        game.timeGame = 180;
        game.time = Make("Tiempo", Vector3.zero).AddComponent<TextMeshProUGUI>();
        game.cronOk = Get("CronOk");
        game.croAlert = Get("CronAlerta");
        game.gameOver = Get("GameOver");
        game.win = Get("Win");
        game.helicopteros = new Helicoptero[4];
        // All four helicopters share one pair of clips, and their names are what Print and the
        // tests read back.
        AudioClip[] audio = { new AudioClip { name = "despegue" }, new AudioClip { name = "pieza" } };
        for (int n = 1; n <= 4; n++)
        {
            // x is -6, -2, 2 and 6 for n from 1 to 4, so the helicopters stand 4 units apart, 10
            // units ahead of the start.
            float x = 4 * n - 10;
            GameObject body = Make("Helicoptero" + n, new Vector3(x, 20, 10));
            Helicoptero helicoptero = body.AddComponent<Helicoptero>();
            helicoptero.rbEnemy = Body(body, true);
            Box(body, new Vector3(2, 2, 2), true);
            body.AddComponent<AudioSource>();
            helicoptero.velocity = 5;
            // The waypoints, in order, are the start at height 20, the ground and height 40. Each
            // is a new object named Punto with no collider, so Print skips it.
            helicoptero.objPositions = Points(new Vector3(x, 20, 10), new Vector3(x, 0, 10), new Vector3(x, 40, 10));
            helicoptero.pieza1Tag = "Pieza1";
            helicoptero.pieza2Tag = "Pieza2";
            helicoptero.audio = audio;
            helicoptero.tags = new[] { "Piece" };
            helicoptero.gameOver = Get("GameOver");
            game.helicopteros[n - 1] = helicoptero;
            Make("Aspas", new Vector3(x, 21, 10), "Untagged", body).AddComponent<AspasMov>();
        }
        for (int n = 1; n <= 4; n++)
        {
            float x = 4 * n - 10;
            // Each helicopter gets one part of each tag, one unit to either side of its x,
            // patrolling from z 4 to z 5. For n = 1 these are Pieza1-1 at x -7 and Pieza2-1 at x
            // -5.
            Part("Pieza1-" + n, "Pieza1", new Vector3(x - 1, 0, 4), new Vector3(x - 1, 0, 5));
            Part("Pieza2-" + n, "Pieza2", new Vector3(x + 1, 0, 4), new Vector3(x + 1, 0, 5));
        }
        Part("Chatarra", "Piece", new Vector3(-3, 0, -2), new Vector3(-3, 0, -1));

        GameObject platform = Make("Plataforma", new Vector3(-8, 0, -2));
        MovePiece route = platform.AddComponent<MovePiece>();
        route.rbEnemy = Body(platform, true);
        Box(platform, new Vector3(2, 1, 2), true);
        route.velocity = 1;
        route.objPositions = Points(new Vector3(-8, 0, -2), new Vector3(-8, 0, -5), new Vector3(-11, 0, -3.5f));
        platform.AddComponent<Plataform>();

        GameObject box = Make("Caja", new Vector3(3, 0, -2));
        // The box has a solid, non-kinematic body of mass 2, so PhysicsStep moves it and
        // CharacterController.Move reports it as a hit.
        Body(box, false).mass = 2;
        Box(box, Vector3.one, false);

        GameObject objet = Make("Objeto", new Vector3(-3, 0, -5));
        Body(objet, false);
        // Unlike the parts, this body is not kinematic and keeps gravity, so PhysicsStep lets it
        // fall until y = 0.
        Box(objet, Vector3.one, true);
        objet.AddComponent<PickableObjet>();

        GameObject ball = Make("Bola", new Vector3(10, 0, -6));
        Body(ball, false);
        Box(ball, Vector3.one, false);
        Momevent momevent = ball.AddComponent<Momevent>();
        momevent.speed = 10;
        momevent.speedMax = 3;
        momevent.referencia = cameraObject;

        GameObject enemy = Make("Enemigo", new Vector3(6, 0, -4), "EnemyInteractionZone");
        Box(enemy, new Vector3(2, 2, 2), true);
        EnemyFight enemyFight = enemy.AddComponent<EnemyFight>();
        enemyFight.life = 2;
        enemyFight.damage = 1;

        GameObject door = Make("Puerta", new Vector3(0, 0, -8));
        Box(door, new Vector3(2, 2, 2), true);
        door.AddComponent<InteractionEnterScenes>();

        PanelButton("BotonOpciones", "PanelOpciones", "PanelMenu");
        PanelButton("BotonVolver", "PanelMenu", "PanelOpciones");
        GameObject play = Make("BotonJugar", Vector3.zero);
        ChangedScene scene = play.AddComponent<ChangedScene>();
        play.AddComponent<Button>().onClick.AddListener(() => scene.changedmenuscene("Juego"));
    }

    /// <summary>Plays one input line; false when it holds no frames to play.</summary>
    public static bool Play(string line)
    {
        string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (tokens.Length == 0 || tokens[0].StartsWith("#")) return false;
        if (!int.TryParse(tokens[0], out int frames))
        {
            Console.WriteLine($"unknown token: {tokens[0]}");
            return false;
        }
        // Axes hold for all of this line's frames and are cleared here for the next line. Host
        // empties Pressed after every frame, so a key acts in the first frame only. For "10
        // Horizontal=1 E", Horizontal is 1 in all ten frames and E is down in the first.
        Host.Axes.Clear();
        Button click = null;
        foreach (string token in tokens.Skip(1))
        {
            string[] pair = token.Split('=', 2);
            // Axis values parse with the invariant culture. The token MouseX sets the axis "Mouse
            // X", a name that a token split on spaces cannot hold.
            if (pair.Length == 2 && pair[0] is "Horizontal" or "Vertical" or "MouseX"
                && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                Host.Axes[pair[0] == "MouseX" ? "Mouse X" : pair[0]] = value;
            else if (pair[0] == "click" && pair.Length == 2 && Get(pair[1])?.GetComponent<Button>() is Button button)
                click = button;
            else if (token is "E" or "Space" or "Escape")
                Host.Pressed.Add(Enum.Parse<KeyCode>(token));
            else
                Console.WriteLine($"unknown token: {token}");
        }
        // The click runs once, in the first frame right after its Start calls. The loop stops as
        // soon as a script asks to quit and leaves the remaining frames unplayed.
        for (int i = 0; i < frames && !Host.QuitAsked; i++)
            Host.Frame(i == 0 && click != null ? click.onClick.Invoke : null);
        // A count of 0 still returns true, so the line "0" prints the state without playing a
        // frame.
        return true;
    }

    public static void Print()
    {
        GameObject player = Get("Player");
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "time {0:F2} timeScale {1} | timer {2} rescues {3} | active: {4} | scene {5} cursor {6} quit {7}",
            Host.ScaledTime, Time.timeScale, Get("Tiempo").GetComponent<TextMeshProUGUI>().text, GameController.cont,
            string.Join(" ", Panels.Where(p => Get(p).activeSelf)), Host.SceneAsked ?? "-", Name(Host.CursorTexture), Host.QuitAsked));
        Console.WriteLine($"Player {player.transform.position} grounded {player.GetComponent<CharacterController>().isGrounded}"
            + $" speed {player.GetComponent<Animator>().GetFloat("speed")} carries {Name(player.GetComponent<PickUpPieces>().PickedObjet)}"
            + $" holds {Name(player.GetComponent<PickUpObjet>().PickedObjet)} life {player.GetComponent<PlayerFight>().life}"
            + $" enemy {Get("Enemigo").GetComponent<EnemyFight>().life}");
        // Only objects with a collider, a camera or a rotor are listed. This leaves out the
        // panels, buttons, waypoints and timer text.
        foreach (GameObject o in Host.Objects.Where(o => o.GetComponent<Collider>() != null || o.GetComponent<Camera>() != null || o.GetComponent<AspasMov>() != null))
        {
            Helicoptero h = o.GetComponent<Helicoptero>();
            AudioSource sound = o.GetComponent<AudioSource>();
            Console.WriteLine($"  {o.name} {o.transform.position}"
                + (h == null ? "" : $" isMoving {h.isMoving} nextPos {h.nextPos} clip {Name(sound.clip)} mute {sound.mute}")
                + (o.GetComponent<AspasMov>() == null ? "" : $" rotation {o.transform.rotation}"));
        }
    }

    /// <summary>
    /// Object's == treats a destroyed object as null, so a destroyed object prints "-" just as a
    /// missing one does.
    /// </summary>
    static string Name(UnityEngine.Object o) => o == null ? "-" : o.name;

    /// <summary>
    /// The position is set before parenting, and SetParent keeps the world position, so the
    /// position given is a world position for children too.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged", GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        o.transform.SetParent(parent?.transform);
        return o;
    }

    static Rigidbody Body(GameObject o, bool kinematic)
    {
        Rigidbody body = o.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        return body;
    }

    static void Box(GameObject o, Vector3 size, bool trigger)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    static Transform[] Points(params Vector3[] positions) => positions.Select(p => Make("Punto", p).transform).ToArray();

    static void Part(string name, string tag, Vector3 from, Vector3 to)
    {
        GameObject part = Make(name, from, tag);
        PruebaDeGolpe patrol = part.AddComponent<PruebaDeGolpe>();
        // The body is kinematic and has no gravity, so PhysicsStep leaves the part to its patrol
        // between from and to at 0.5 units a second.
        patrol.rbEnemy = Body(part, true);
        patrol.rbEnemy.useGravity = false;
        Box(part, Vector3.one, true);
        part.AddComponent<PickablePieces>();
        patrol.velocity = 0.5f;
        patrol.objPositions = Points(from, to);
    }

    /// <summary>
    /// The button's own Button is handed to ChangePanel as btnSelected. Both show and hide must
    /// name panels made earlier, or Get gives null.
    /// </summary>
    static void PanelButton(string name, string show, string hide)
    {
        GameObject o = Make(name, Vector3.zero);
        ChangePanel change = o.AddComponent<ChangePanel>();
        change.panelActivar = Get(show);
        change.panelDesactivar = Get(hide);
        change.btnSelected = o.AddComponent<Button>();
    }
}
