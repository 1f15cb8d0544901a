/*
 * Runs one cell of a 10 by 10 minesweeper board: each cube with this component covers a tile named
 * "Bloc" plus the cube's index plus one, and clicking the cube shows that tile. OnMouseOver shows
 * the tile and lets blanc spread the reveal through connected tiles tagged "flag0". It then counts
 * covered safe tiles to choose between going on, a win and a loss. The PlayerPrefs keys BombTouch
 * and WinTouch are reset in Start and shared by every cube; once set, they stop the board after a
 * game ends. Both endings run the wait coroutine, which opens the whole board after two seconds
 * and shows the buttons found in Awake, and wins are counted in the static nb_win_ms and saved
 * with a trophy level.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class currentobjectdestroy : MonoBehaviour
{
	/// <summary>
	/// Names of tiles this component has already passed to blanc for expansion. blanc pushes each
	/// name and removes it again at once if it was already there, so the list never holds a
	/// duplicate and a tile is expanded at most once per component. Without it, two neighbouring
	/// empty tiles would call blanc on each other without end. The list lives as long as the
	/// component, so it carries over between clicks on the same cube.
	/// </summary>
	public UnityScript.Lang.Array arr;

	/// <summary>
	/// The GameOver text object, looked up in Start; the cube named "Cube (0)" hides it there, a
	/// win rewrites its text, and wait shows it.
	/// </summary>
	private GameObject gameOver;

	private GameObject tryagain;

	private GameObject menu;

	/// <summary>
	/// Win count shared by all cubes, loaded from the PlayerPrefs key "PartiWin_minesweep" in each
	/// Start and written back after each win, so the field and the saved key agree while a board is
	/// played.
	/// </summary>
	[NonSerialized]
	public static int nb_win_ms;

	/// <summary>
	/// Unity constructs components itself; this gives each one its own empty list before any blanc
	/// call.
	/// </summary>
	public currentobjectdestroy()
	{
		arr = new UnityScript.Lang.Array();
	}

	public virtual void Awake()
	{
		// GameObject.Find only returns active objects, so both buttons must be active when Awake
		// runs; wait later calls SetActive(true) on them when a game ends.
		tryagain = GameObject.Find("TryAgain_Button");
		menu = GameObject.Find("Menu_Button");
	}

	public virtual void Start()
	{
		// Every cube runs this Start, so the static count is reloaded once per cube, each time
		// from the same saved value.
		nb_win_ms = PlayerPrefs.GetInt("PartiWin_minesweep");
		// Both flags live in PlayerPrefs and outlast the scene, so they are cleared here; a 1 left
		// from a finished game would keep OnMouseOver from accepting any click.
		PlayerPrefs.SetInt("BombTouch", 0);
		PlayerPrefs.SetInt("WinTouch", 0);
		gameOver = GameObject.Find("GameOver");
		// Only the cube whose ToString gives exactly "Cube (0) (UnityEngine.GameObject)" hides the
		// text, so one cube does it instead of every cube; the match depends on that object's name
		// being exactly "Cube (0)".
		if (gameObject.ToString() == "Cube (0) (UnityEngine.GameObject)")
		{
			gameOver.GetComponent<GUIText>().enabled = false;
		}
	}

	/// <summary>
	/// Ends a game: after a delay it shows the GameOver text, hides every remaining cube, shows all
	/// 100 tiles and turns the Bomb tiles' text red, then shows the two buttons. It is started on a
	/// component whose object stays alive, because Unity stops a coroutine when its object is
	/// destroyed.
	/// </summary>
	public virtual IEnumerator wait()
	{
		// Nothing below runs until two seconds have passed; if the object running this coroutine
		// is destroyed or deactivated first, the rest never runs.
		yield return new WaitForSeconds(2f);
		gameOver.GetComponent<GUIText>().enabled = true;
		// Cubes destroyed in earlier frames are no longer found here, so only covered cells are
		// hidden.
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("Cube");
		for (int i = 0; i < cubes.Length; i++)
		{
			cubes[i].GetComponent<Renderer>().enabled = false;
			// The reveal of tiles 1 to 100 and the recolouring sit inside the cube loop, so they
			// repeat for each cube with the same result and run only if at least one cube remains.
			// This script never destroys a cube over a Bomb tile, so a board with a mine keeps
			// one.
			for (int j = 1; j <= 100; j++)
			{
				string blocName = "Bloc" + j;
				// Each tile from "Bloc1" to "Bloc100" must exist and be active, since the result
				// of Find is used without a null check.
				GameObject.Find(blocName).GetComponent<Renderer>().enabled = true;
				GameObject[] bombs = GameObject.FindGameObjectsWithTag("Bomb");
				for (int k = 0; k < bombs.Length; k++)
				{
					// Every Bomb-tagged tile's TextMesh gets opaque red, so the mines stand out
					// once the board is open.
					bombs[k].GetComponent<TextMesh>().color = new Color(1f, 0f, 0f, 1f);
				}
			}
		}
		// The two buttons found in Awake are shown last, after the board is open.
		tryagain.SetActive(true);
		menu.SetActive(true);
	}

	/// <summary>
	/// Handles a click on this cube: shows its tile, opens empty areas through blanc, counts
	/// covered safe tiles, then ends the game on a Bomb or on the last safe tile, or else removes
	/// this cube.
	/// </summary>
	public virtual void OnMouseOver()
	{
		// Unity calls this each frame the pointer is over the collider, but GetMouseButtonDown is
		// true only in the frame the left button goes down, so one click acts once. Both flags
		// must still be 0, so no cube reacts after a win or a loss.
		if (PlayerPrefs.GetInt("BombTouch") == 0 && PlayerPrefs.GetInt("WinTouch") == 0 && Input.GetMouseButtonDown(0))
		{
			string cubeIndex = gameObject.ToString();
			// This keeps only the digits of the ToString form. For example, "Cube (23)
			// (UnityEngine.GameObject)" gives "23", and the next line turns that into "Bloc24". The
			// type suffix has no digits, so the result is the cube index alone.
			cubeIndex = System.Text.RegularExpressions.Regex.Replace(cubeIndex, "[^0-9]", string.Empty);
			string blocName = "Bloc" + (UnityBuiltins.parseInt(cubeIndex) + 1);
			// The clicked tile is shown before the count, so it is not counted as covered even
			// though this cube still exists during the count.
			GameObject.Find(blocName).GetComponent<Renderer>().enabled = true;
			// An empty tile opens its area now, so the count below sees every tile this click shows.
			// The cascade runs before Destroy. Unity delays destruction until the end of the frame,
			// so within this call the cube objects blanc looks up by name can still be found.
			blanc(blocName, cubeIndex);
			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Cube");
			// coveredSafeCells counts the safe cells left to open: the cubes whose tile is neither a
			// "Bomb" nor shown. The cubes destroyed in this frame are still found, but their tiles
			// are shown. mine keeps one of the cubes over a "Bomb", which stay until the scene ends.
			int coveredSafeCells = 0;
			GameObject mine = null;
			for (int i = 0; i < cubes.Length; i++)
			{
				// Each cube's own name gives its tile: "Cube (7)" becomes "Bloc8". Every cube
				// needs a matching tile, as bloc is used without a null check.
				GameObject bloc = GameObject.Find("Bloc" + (UnityBuiltins.parseInt(System.Text.RegularExpressions.Regex.Replace(cubes[i].name, "[^0-9]", string.Empty)) + 1));
				if (bloc.tag == "Bomb")
				{
					mine = cubes[i];
				}
				else if (!bloc.GetComponent<Renderer>().enabled)
				{
					coveredSafeCells++;
				}
			}
			// The Bomb test comes after the count, which is then not used; blanc did nothing for a
			// Bomb tile, since it acts only on "flag0" tiles.
			if (GameObject.Find(blocName).tag == "Bomb")
			{
				PlayerPrefs.SetInt("BombTouch", 1);
				// Hidden rather than destroyed, so the wait coroutine started next on this
				// component keeps running.
				gameObject.GetComponent<Renderer>().enabled = false;
				StartCoroutine(wait());
			}
			else if (coveredSafeCells == 0)
			{
				// The text is set before wait shows it, so a win shows this message and a loss
				// shows whatever text the GameOver object already has.
				gameOver.GetComponent<GUIText>().text = "BIEN        \t   \t\t     JOUÉ";
				PlayerPrefs.SetInt("WinTouch", 1);
				// The static count is raised and saved at once, so the trophy checks below read
				// the new total back from PlayerPrefs.
				nb_win_ms++;
				PlayerPrefs.SetInt("PartiWin_minesweep", nb_win_ms);
				// The trophy level is chosen from the count that includes this win: the 10th win
				// sets level 2, the 50th and later level 3, and earlier wins level 1.
				if (PlayerPrefs.GetInt("PartiWin_minesweep") >= 50)
				{
					PlayerPrefs.SetInt("Trophee1to3_ms", 3);
				}
				else if (PlayerPrefs.GetInt("PartiWin_minesweep") >= 10)
				{
					PlayerPrefs.SetInt("Trophee1to3_ms", 2);
				}
				else
				{
					PlayerPrefs.SetInt("Trophee1to3_ms", 1);
				}
				// This cube is hidden rather than destroyed, but an empty tile's area may have
				// destroyed it already, which would stop a coroutine on this component. So the wait
				// coroutine runs on a mine's cube.
				gameObject.GetComponent<Renderer>().enabled = false;
				mine.GetComponent<currentobjectdestroy>().StartCoroutine(wait());
			}
			else
			{
				// A safe click that leaves covered safe tiles removes only this cube; Unity
				// destroys it at the end of the frame.
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Opens the neighbours of an empty tile and recurses into those that are empty too. textbloc
	/// is the tile name "Bloc" + n and bloc4 the index of the cube over it, n - 1, as a string; the
	/// branches find neighbour tiles and cubes by offsets from bloc4. Each non-Bomb neighbour has
	/// its tile shown and its cube destroyed, and a neighbour tagged "flag0" goes back into blanc
	/// with the same pairing. A tile with any other tag is left alone.
	/// </summary>
	public virtual void blanc(string textbloc, string bloc4)
	{
		if (GameObject.Find(textbloc).tag == "flag0")
		{
			// The name is pushed first and removed again if it was already listed, which ends this
			// call. The list had no duplicate before the push, so the only match is the new last
			// entry; for example ["Bloc5"] plus "Bloc5" matches at i = 0, j = 1, removes index 1
			// and returns.
			arr.Push(textbloc);
			// A list of one entry cannot hold a duplicate, so the scan is skipped.
			if (arr.length >= 2)
			{
				for (int i = 0; i < arr.length; i++)
				{
					for (int j = i + 1; j < arr.length; j++)
					{
						if (RuntimeServices.EqualityOperator(arr[i], arr[j]))
						{
							arr.RemoveAt(j);
							return;
						}
					}
				}
			}
			// The tile number picks one of nine cases: four corners, four edges and the interior.
			// Corners use fixed names, and the other cases compute names from bloc4.
			if (textbloc == "Bloc1")
			{
				// Corner Bloc1 has three neighbours, Bloc2, Bloc11 and Bloc12, covered by Cube
				// (1), Cube (10) and Cube (11).
				if (GameObject.Find("Bloc2").tag != "Bomb")
				{
					// A neighbour already shown earlier in this click is shown and destroyed
					// again; only the recursion into it is limited, by arr.
					GameObject.Find("Bloc2").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (1)"));
					if (GameObject.Find("Bloc2").tag == "flag0")
					{
						blanc("Bloc2", "1");
					}
				}
				if (GameObject.Find("Bloc11").tag != "Bomb")
				{
					GameObject.Find("Bloc11").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (10)"));
					if (GameObject.Find("Bloc11").tag == "flag0")
					{
						blanc("Bloc11", "10");
					}
				}
				if (GameObject.Find("Bloc12").tag != "Bomb")
				{
					GameObject.Find("Bloc12").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (11)"));
					if (GameObject.Find("Bloc12").tag == "flag0")
					{
						blanc("Bloc12", "11");
					}
				}
			}
			else if (textbloc == "Bloc2" || textbloc == "Bloc3" || textbloc == "Bloc4" || textbloc == "Bloc5" || textbloc == "Bloc6" || textbloc == "Bloc7" || textbloc == "Bloc8" || textbloc == "Bloc9")
			{
				// With bloc4 = n - 1, bloc4 + 2 names tile n + 1 and its cube n; for Bloc5 with
				// bloc4 "4" that is Bloc6 and Cube (5). First-row tiles have five neighbours: n -
				// 1, n + 1, n + 9, n + 10 and n + 11.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2), (UnityBuiltins.parseInt(bloc4) + 1).ToString());
					}
				}
				// bloc4 itself names tile n - 1, covered by cube n - 2; for Bloc5 that is Bloc4
				// and Cube (3).
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag == "flag0")
					{
						// The recursive call passes the neighbour's cube index as bloc4, here n -
						// 2, keeping the pairing every branch depends on.
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4)), (UnityBuiltins.parseInt(bloc4) - 1).ToString());
					}
				}
				// bloc4 + 10, + 11 and + 12 name tiles n + 9, n + 10 and n + 11 in the next row;
				// for Bloc5 these are Bloc14, Bloc15 and Bloc16.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10), (UnityBuiltins.parseInt(bloc4) + 9).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11), (UnityBuiltins.parseInt(bloc4) + 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12), (UnityBuiltins.parseInt(bloc4) + 11).ToString());
					}
				}
			}
			else if (textbloc == "Bloc10")
			{
				// Corner Bloc10 has Bloc9, Bloc19 and Bloc20 as neighbours, covered by Cube (8),
				// Cube (18) and Cube (19).
				if (GameObject.Find("Bloc9").tag != "Bomb")
				{
					GameObject.Find("Bloc9").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (8)"));
					if (GameObject.Find("Bloc9").tag == "flag0")
					{
						blanc("Bloc9", "8");
					}
				}
				if (GameObject.Find("Bloc19").tag != "Bomb")
				{
					GameObject.Find("Bloc19").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (18)"));
					if (GameObject.Find("Bloc19").tag == "flag0")
					{
						blanc("Bloc19", "18");
					}
				}
				if (GameObject.Find("Bloc20").tag != "Bomb")
				{
					GameObject.Find("Bloc20").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (19)"));
					if (GameObject.Find("Bloc20").tag == "flag0")
					{
						blanc("Bloc20", "19");
					}
				}
			}
			else if (textbloc == "Bloc11" || textbloc == "Bloc21" || textbloc == "Bloc31" || textbloc == "Bloc41" || textbloc == "Bloc51" || textbloc == "Bloc61" || textbloc == "Bloc71" || textbloc == "Bloc81")
			{
				// Tiles 11, 21 up to 81 start a row, so they have no n - 1, n - 11 or n + 9
				// neighbour. bloc4 - 9 and bloc4 - 8 name tiles n - 10 and n - 9 in the previous
				// row; for Bloc21 with bloc4 "20" these are Bloc11 and Bloc12, over Cube (10) and
				// Cube (11).
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9), (UnityBuiltins.parseInt(bloc4) - 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8), (UnityBuiltins.parseInt(bloc4) - 9).ToString());
					}
				}
				// Then come tile n + 1 and tiles n + 10 and n + 11 in the next row; Bloc21 gets
				// Bloc22, Bloc31 and Bloc32.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2), (UnityBuiltins.parseInt(bloc4) + 1).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11), (UnityBuiltins.parseInt(bloc4) + 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12), (UnityBuiltins.parseInt(bloc4) + 11).ToString());
					}
				}
			}
			else if (textbloc == "Bloc20" || textbloc == "Bloc30" || textbloc == "Bloc40" || textbloc == "Bloc50" || textbloc == "Bloc60" || textbloc == "Bloc70" || textbloc == "Bloc80" || textbloc == "Bloc90")
			{
				// Tiles 20, 30 up to 90 end a row, so n + 1, n - 9 and n + 11 are skipped. For
				// Bloc30 with bloc4 "29", bloc4 - 10 gives Bloc19, bloc4 - 9 Bloc20, bloc4 itself
				// Bloc29, bloc4 + 10 Bloc39 and bloc4 + 11 Bloc40.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10), (UnityBuiltins.parseInt(bloc4) - 11).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9), (UnityBuiltins.parseInt(bloc4) - 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4)), (UnityBuiltins.parseInt(bloc4) - 1).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10), (UnityBuiltins.parseInt(bloc4) + 9).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11), (UnityBuiltins.parseInt(bloc4) + 10).ToString());
					}
				}
			}
			else if (textbloc == "Bloc91")
			{
				// Corner Bloc91 has Bloc81, Bloc82 and Bloc92 as neighbours, covered by Cube (80),
				// Cube (81) and Cube (91).
				if (GameObject.Find("Bloc81").tag != "Bomb")
				{
					GameObject.Find("Bloc81").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (80)"));
					if (GameObject.Find("Bloc81").tag == "flag0")
					{
						blanc("Bloc81", "80");
					}
				}
				if (GameObject.Find("Bloc82").tag != "Bomb")
				{
					GameObject.Find("Bloc82").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (81)"));
					if (GameObject.Find("Bloc82").tag == "flag0")
					{
						blanc("Bloc82", "81");
					}
				}
				if (GameObject.Find("Bloc92").tag != "Bomb")
				{
					GameObject.Find("Bloc92").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (91)"));
					if (GameObject.Find("Bloc92").tag == "flag0")
					{
						blanc("Bloc92", "91");
					}
				}
			}
			else if (textbloc == "Bloc92" || textbloc == "Bloc93" || textbloc == "Bloc94" || textbloc == "Bloc95" || textbloc == "Bloc96" || textbloc == "Bloc97" || textbloc == "Bloc98" || textbloc == "Bloc99")
			{
				// Tiles 92 to 99 are in the last row, so only the previous row and both sides are
				// opened: n - 11, n - 10, n - 9, n - 1 and n + 1. For Bloc95 with bloc4 "94" these
				// are Bloc84, Bloc85, Bloc86, Bloc94 and Bloc96.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10), (UnityBuiltins.parseInt(bloc4) - 11).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9), (UnityBuiltins.parseInt(bloc4) - 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8), (UnityBuiltins.parseInt(bloc4) - 9).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4)), (UnityBuiltins.parseInt(bloc4) - 1).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2), (UnityBuiltins.parseInt(bloc4) + 1).ToString());
					}
				}
			}
			else if (textbloc == "Bloc100")
			{
				// Corner Bloc100 has Bloc89, Bloc90 and Bloc99 as neighbours, covered by Cube
				// (88), Cube (89) and Cube (98).
				if (GameObject.Find("Bloc89").tag != "Bomb")
				{
					GameObject.Find("Bloc89").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (88)"));
					if (GameObject.Find("Bloc89").tag == "flag0")
					{
						blanc("Bloc89", "88");
					}
				}
				if (GameObject.Find("Bloc90").tag != "Bomb")
				{
					GameObject.Find("Bloc90").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (89)"));
					if (GameObject.Find("Bloc90").tag == "flag0")
					{
						blanc("Bloc90", "89");
					}
				}
				if (GameObject.Find("Bloc99").tag != "Bomb")
				{
					GameObject.Find("Bloc99").GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find("Cube (98)"));
					if (GameObject.Find("Bloc99").tag == "flag0")
					{
						blanc("Bloc99", "98");
					}
				}
			}
			else
			{
				// Any other tile is inside the board and has all eight neighbours: three in the
				// previous row, two beside it and three in the next. For Bloc45 with bloc4 "44"
				// these are Bloc34, Bloc35, Bloc36, Bloc44, Bloc46, Bloc54, Bloc55 and Bloc56,
				// each covered by the cube numbered one lower.
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 10), (UnityBuiltins.parseInt(bloc4) - 11).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 9), (UnityBuiltins.parseInt(bloc4) - 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) - 8), (UnityBuiltins.parseInt(bloc4) - 9).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) - 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", bloc4)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4)), (UnityBuiltins.parseInt(bloc4) - 1).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 1), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 2), (UnityBuiltins.parseInt(bloc4) + 1).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 9), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10)).tag == "flag0")
					{
						// The recursion is depth first: a neighbour's whole empty area is opened
						// before the next neighbour of this tile is checked.
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 10), (UnityBuiltins.parseInt(bloc4) + 9).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 10), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 11), (UnityBuiltins.parseInt(bloc4) + 10).ToString());
					}
				}
				if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag != "Bomb")
				{
					GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).GetComponent<Renderer>().enabled = true;
					UnityEngine.Object.Destroy(GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cube (", UnityBuiltins.parseInt(bloc4) + 11), ")")));
					if (GameObject.Find(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12)).tag == "flag0")
					{
						blanc(RuntimeServices.op_Addition("Bloc", UnityBuiltins.parseInt(bloc4) + 12), (UnityBuiltins.parseInt(bloc4) + 11).ToString());
					}
				}
			}
		}
	}

	/// <summary>
	/// Left empty: input is handled in OnMouseOver, which Unity calls on its own each frame the
	/// pointer is over the cube.
	/// </summary>
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
