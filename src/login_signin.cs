/*
 * Handles login and sign-up against a remote PHP server. The three Get methods store typed text in
 * private fields. On Return, Update starts one of two coroutines, chosen by the "log" PlayerPrefs
 * value: 1 for login, 2 for sign-up. Each coroutine posts a WWWForm and compares the response text
 * with fixed strings. It then either shows a message in the "LogInFailed" GUIText and clears
 * fields, or saves the username and a password hash to PlayerPrefs and loads the "Menu" scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class login_signin : MonoBehaviour {
    /// <summary>
    /// Rebuilt by each request coroutine, so it holds only the fields of the latest request.
    /// </summary>
    public UnityEngine.WWWForm form;
    /// <summary>
    /// Built once in Start and filled only after the server answers "Account Created".
    /// </summary>
    private UnityEngine.WWWForm signform;
    public UnityEngine.UI.InputField input_un;
    public UnityEngine.UI.InputField input_pw;
    public UnityEngine.UI.InputField input_pwrep;
    /// <summary>
    /// Set through the Get methods; the request coroutines send these values as they stand.
    /// </summary>
    private string user;
    private string pass;
    private string passrep;
    public login_signin() {
    }
    public virtual void GetInputUser(string x) {
        this.user = x;
    }
    public virtual void GetInputPass(string y) {
        this.pass = y;
    }
    public virtual void GetInputPassrep(string z) {
        this.passrep = z;
    }
    public virtual void Start() {
        // Creating signform here means Start must run before a sign-up can reach its final
        // request.
        this.signform = new UnityEngine.WWWForm();
        (this.input_un.GetComponent(typeof(UnityEngine.UI.InputField)) as UnityEngine.UI.InputField).ActivateInputField();
        (this.input_pw.GetComponent(typeof(UnityEngine.UI.InputField)) as UnityEngine.UI.InputField).ActivateInputField();
        (this.input_pwrep.GetComponent(typeof(UnityEngine.UI.InputField)) as UnityEngine.UI.InputField).ActivateInputField();
    }
    public virtual void Update() {
        // A "log" value other than 1 or 2 makes Return do nothing.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) && 1 == UnityEngine.PlayerPrefs.GetInt("log")) {
            StartCoroutine_Auto(this.SendLoginRequest());
        } else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return) && 2 == UnityEngine.PlayerPrefs.GetInt("log")) if (this.user.Length > 20) {
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).enabled = true;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).text = "Le nom d\'utilisateur ne doit pas excéder 20 caractères";
            // All three fields are cleared here; the following else pairs with the length check,
            // so a name of 20 characters or fewer starts SendSignupRequest, while 21 or more only
            // shows the error.
            this.input_un.text = string.Empty;
            this.input_pw.text = string.Empty;
            this.input_pwrep.text = string.Empty;
        } else StartCoroutine_Auto(this.SendSignupRequest());
    }
    // Only a salted PBKDF2 hash of the password is kept on disk, as "salt:hash" in base 64.
    private static string PasswordHash(string password) {
        // A new 16-byte salt per call means the same password gives a different stored string each
        // time.
        byte[] salt = System.Security.Cryptography.RandomNumberGenerator.GetBytes(16);
        // A null password is hashed as empty; 100000 SHA-256 iterations give a 32-byte key.
        byte[] hash = System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(password ?? string.Empty, salt, 100000, System.Security.Cryptography.HashAlgorithmName.SHA256, 32);
        // Sixteen bytes encode to 24 base-64 characters and 32 bytes to 44, so with the colon the
        // result is 69 characters.
        return System.Convert.ToBase64String(salt) + ":" + System.Convert.ToBase64String(hash);
    }
    public virtual IEnumerator SendLoginRequest() {
        this.form = new UnityEngine.WWWForm();
        this.form.AddField("username", this.user);
        this.form.AddField("password", this.pass);
        var www = new UnityEngine.WWW("https://www.game-server.example/php_files/Unity_MGC/login.php", this.form);
        // The coroutine resumes only once the request has finished.
        yield return www;
        UnityEngine.WWW www2 = new UnityEngine.WWW("https://www.game-server.example/php_files/Unity_MGC/login.php");
        yield return www2;
        // Only the first request's text decides the outcome.
        string answer = www.text;
        UnityEngine.Debug.Log(answer);
        // Only the exact text "valid" counts as success; any other answer, including an empty one,
        // takes the failure branch.
        if ("valid" == answer) {
            UnityEngine.PlayerPrefs.SetString("Current_Username", this.user);
            // The plain password is not saved; only its salted hash goes to PlayerPrefs.
            UnityEngine.PlayerPrefs.SetString("Current_Password", PasswordHash(this.pass));
            UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        } else {
            this.input_un.text = string.Empty;
            this.input_pw.text = string.Empty;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).text = "Nom d\'utilisateur ou mot de passe incorrect!";
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).enabled = true;
        }
    }
    public virtual IEnumerator SendSignupRequest() {
        this.form = new UnityEngine.WWWForm();
        this.form.AddField("username", this.user);
        this.form.AddField("password", this.pass);
        this.form.AddField("passwordrep", this.passrep);
        var www = new UnityEngine.WWW("https://www.game-server.example/php_files/Unity_MGC/signin.php", this.form);
        yield return www;
        UnityEngine.WWW www2 = new UnityEngine.WWW("https://www.game-server.example/php_files/Unity_MGC/signin.php");
        yield return www2;
        string answer = www.text;
        UnityEngine.Debug.Log(answer);
        // The server's messages arrive joined together, so each combination is listed as an exact
        // string; those ending in "Account Created" are treated as a name or password clash.
        if ("Pseudo Already UsedAccount Created" == answer || "Password Already UsedAccount Created" == answer || "Pseudo Already UsedPassword Already UsedAccount Created" == answer) {
            this.input_un.text = string.Empty;
            this.input_pw.text = string.Empty;
            this.input_pwrep.text = string.Empty;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).enabled = true;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).text = "Nom d\'utilisateur ou mot de passe déjà utilisé";
        } else if ("Password Not The Same" == answer || "Pseudo Already UsedPassword Not The Same" == answer || "Password Already UsedPassword Not The Same" == answer || "Pseudo Already UsedPassword Already UsedPassword Not The Same" == answer) {
            // The username is kept here, since only the two password fields are cleared for
            // re-entry.
            this.input_pw.text = string.Empty;
            this.input_pwrep.text = string.Empty;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).enabled = true;
            (UnityEngine.GameObject.Find("LogInFailed").GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).text = "Les deux champs mot de passe ne correspondent pas";
        } else if ("Account Created" == answer) {
            // Only after "Account Created" are the credentials posted again, to a separate page,
            // before the user is logged in; an answer matching none of the three branches leaves
            // the screen unchanged.
            this.signform.AddField("username", this.user);
            this.signform.AddField("password", this.pass);
            UnityEngine.WWW account_creating = new UnityEngine.WWW("https://www.game-server.example/php_files/Unity_MGC/successful_signin.php", this.signform);
            yield return account_creating;
            UnityEngine.PlayerPrefs.SetString("Current_Username", this.user);
            // Same storage as after login: username as typed, password as a salted hash, then the
            // Menu scene loads.
            UnityEngine.PlayerPrefs.SetString("Current_Password", PasswordHash(this.pass));
            UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        }
    }
}
