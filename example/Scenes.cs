// The host's part of the game's scenes: Unity would load them from the project's scene files,
// which are not in this repository. Each builder makes only the objects that the scripts look up
// or are handed, wired as the scene would wire them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Register maps each scene name to a builder, and EngineHost runs that builder when the scene
/// loads, with its building flag set, then sends Awake to every object still active. So a builder
/// can create scripts, fill their fields and hide objects in any order, because no script method
/// runs until it returns. Each helper at the bottom makes one named object, registered in creation
/// order, which is how GameObject.Find later reaches it. Objects left hidden are invisible to Find
/// and get Awake only when SetActive(true) is called on them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before EngineHost.LoadFirstScene, because loading a name with no builder throws
    /// KeyNotFoundException. The keys must match the scene names exactly, spaces included, and a
    /// repeated key replaces the earlier builder.
    /// </summary>
    public static void Register()
    {
        EngineHost.AddScene("Login", Login);
        EngineHost.AddScene("Menu", Menu);
        EngineHost.AddScene("plusmoins", PlusMoins);
        EngineHost.AddScene("demineur", Demineur);
        EngineHost.AddScene("Reaction Time", ReactionTime);
        EngineHost.AddScene("Trophy_Room", TrophyRoom);
    }

    private static void Login()
    {
        login_signin login = new GameObject("LoginManager").AddComponent<login_signin>();
        // These listeners are bound to this login instance, so an edit ended on a field reaches
        // that component even before it has woken.
        login.input_un = Field("Username", login.GetInputUser);
        login.input_pw = Field("Password", login.GetInputPass);
        login.input_pwrep = Field("Password_repeat", login.GetInputPassrep);
        buttonclick[] buttons = { Button("LogIn"), Button("SignIn"), Button("Exitlogin") };
        // All three buttons get the same references, to the fields and to each other by array
        // position (0 LogIn, 1 SignIn, 2 Exitlogin), so whichever button handles a click holds the
        // whole form.
        foreach (buttonclick button in buttons)
        {
            button.logun = button.signun = login.input_un.gameObject;
            button.logpw = button.signpw = login.input_pw.gameObject;
            button.signrpw = login.input_pwrep.gameObject;
            button.connect = buttons[0].gameObject;
            button.cree_compte = buttons[1].gameObject;
            button.exit = buttons[2].gameObject;
        }
        // Hidden during the build, these objects skip the load-time Awake and stay out of
        // GameObject.Find until they are activated.
        login.input_un.gameObject.SetActive(false);
        login.input_pw.gameObject.SetActive(false);
        login.input_pwrep.gameObject.SetActive(false);
        buttons[2].gameObject.SetActive(false);
        // Only the GUIText is disabled; its object stays active and can still be found by name.
        Text("LogInFailed", string.Empty).enabled = false;
    }

    private static void Menu()
    {
        Text("Greeting", string.Empty).gameObject.AddComponent<GreetingDisplay>();
        foreach (string name in new[] { "Play_plusmoins", "Play_MineSweeper", "Play_ReactTime", "GoTo_Trophy_Room", "Change_account", "Quit" })
            Button(name);
    }

    private static void PlusMoins()
    {
        NumberGuessGame game = new GameObject("NumberGuess").AddComponent<NumberGuessGame>();
        Text("ttext", string.Empty);
        game.win = Prop("win");
        game.textwin = Text("textwin", string.Empty).gameObject;
        game.particle = Prop("particle");
        game.particle2 = Prop("particle2");
        game.trophee1 = Prop("trophee1");
        game.trophee2 = Prop("trophee2");
        game.trophee3 = Prop("trophee3");
        game.trophee4 = Prop("trophee4");
        game.trophee5 = Prop("trophee5");
        game.playagain = Button("TryAgainpm_Button").gameObject;
        game.gomenu = Button("Menupm_Button").gameObject;
        game.input = Field("Canvas", game.GetInput);
    }

    private static void Demineur()
    {
        // Made before the blocks and cubes, so its script comes first in each frame's Start pass
        // and Update pass.
        new GameObject("Minesweeper").AddComponent<minesweeper>();
        // Blocks are numbered from 1 to 100, while the cubes run from Cube (0) to Cube (99).
        for (int i = 1; i <= 100; i++)
        {
            GameObject bloc = new GameObject("Bloc" + i);
            bloc.AddComponent<TextMesh>();
            bloc.AddComponent<Renderer>();
        }
        for (int n = 0; n < 100; n++)
        {
            GameObject cube = new GameObject("Cube (" + n + ")");
            cube.AddComponent<Renderer>();
            cube.AddComponent<currentobjectdestroy>();
        }
        Text("GameOver", "GAME OVER");
        Button("TryAgain_Button");
        Button("Menu_Button");
    }

    private static void ReactionTime()
    {
        GameObject plane = new GameObject("Plane");
        plane.AddComponent<Renderer>();
        Reaction_Time game = plane.AddComponent<Reaction_Time>();
        game.clic_time_color = new Material { name = "clic_time_color" };
        game.standard_color = new Material { name = "standard_color" };
        game.playagain = Button("TryAgainrt_Button").gameObject;
        game.gomenu = Button("Menurt_Button").gameObject;
        game.playagain.SetActive(false);
        game.gomenu.SetActive(false);
        game.scoreboard = new GameObject("Scoreboard");
        // Kept on a hidden object, so bddscoreboard gets no Awake at load; it wakes when
        // Scoreboard is activated.
        game.script_score = game.scoreboard.AddComponent<bddscoreboard>();
        game.scoreboard.SetActive(false);
        Text("Prepare", string.Empty);
        Text("Scores", string.Empty);
        Text("Name_Ladder", string.Empty);
    }

    private static void TrophyRoom()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(-6f, 0f, 0f);
        trophy_room_travelling room = camera.AddComponent<trophy_room_travelling>();
        room.nomtrophee = Text("nomtrophee", string.Empty).gameObject;
        room.desctrophee = Text("desctrophee", string.Empty).gameObject;
        room.trophee1 = Prop("trophee1");
        room.trophee2 = Prop("trophee2");
        room.trophee3 = Prop("trophee3");
        room.trophee4 = Prop("trophee4");
        room.trophee5 = Prop("trophee5");
        room.trophee6 = Prop("trophee6");
        room.trophee7 = Prop("trophee7");
        room.trophee8 = Prop("trophee8");
        Button("Exit");
    }

    private static buttonclick Button(string name)
    {
        return new GameObject(name).AddComponent<buttonclick>();
    }

    private static GUIText Text(string name, string text)
    {
        GUIText guiText = new GameObject(name).AddComponent<GUIText>();
        guiText.text = text;
        return guiText;
    }

    private static InputField Field(string name, UnityAction<string> onEndEdit)
    {
        InputField field = new GameObject(name).AddComponent<InputField>();
        // Every listener added here gets the edited text when onEndEdit is invoked.
        field.onEndEdit.AddListener(onEndEdit);
        return field;
    }

    /// <summary>A model the scene shows or hides (a trophy, the win banner, a particle effect), hidden at first.</summary>
    private static GameObject Prop(string name)
    {
        GameObject prop = new GameObject(name);
        // Hiding an object during the build triggers no Awake; a later SetActive(true) made
        // outside a build does.
        prop.SetActive(false);
        return prop;
    }
}
