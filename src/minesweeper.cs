/*
 * Builds a 10 by 10 minesweeper board out of scene objects named Bloc1 to Bloc100, each with a
 * TextMesh, and tags the matching Cube (0) to Cube (99) objects. Cells are numbered row by row, so
 * Bloc i sits in row (i-1)/10 and column (i-1)%10. Awake resets every Bloc to tag flag0 and text
 * 0. Start, which Unity calls after Awake, then scatters ten bombs, counts the bombs around every
 * other cell and hides every Bloc's renderer. The board's state lives in the objects' tags and
 * texts, not in fields of this class.
 */
using UnityEngine;

[System.Serializable]
public class minesweeper : MonoBehaviour {
	
	public int rand;
	
	/// <summary>
	/// Start's counting depends on this reset: it reads each count back with int.Parse, so the text
	/// must start as the digit 0. Every tag written here and in Start (flag0, Cube, Bomb and flag1
	/// to flag8) must be defined in the project's tag list, because Unity throws when an undefined
	/// tag is assigned.
	/// </summary>
	public virtual void Awake () {
		for(int i = 1; i <= 100 ; i++){
			string a_Boc = "Bloc" + i;
			// Cube names are zero-based while Bloc names are one-based, so Bloc i is handled in
			// the same pass as Cube (i-1); for i = 1 that is Bloc1 and Cube (0).
			string a_Cube = "Cube (" + (i-1) + ")";
			GameObject.Find(a_Boc).tag = "flag0";
			GameObject.Find(a_Cube).tag = "Cube";
			GameObject.Find(a_Boc).GetComponent<TextMesh>().text = "0";
		}
	}

	/// <summary>
	/// Builds the board in three passes that must run in this order: place bombs, count neighbours,
	/// then blank the zeros and hide the cells.
	/// </summary>
	public virtual void Start () {
		// GameObject.Find only returns active objects, so both buttons must be active in the scene
		// when Start runs for these lookups to succeed.
		GameObject.Find("TryAgain_Button").SetActive(false);
		GameObject.Find("Menu_Button").SetActive(false);
		// Repeats until ten distinct cells are bombs. Random.Range with int arguments excludes the
		// upper bound, so 1 to 101 yields Bloc1 to Bloc100. A pick that is already a bomb
		// decrements init, so that pass is repeated.
		for(int init = 1; init <= 10; init++){
			string a_Boc = "Bloc" + Random.Range(1,101);
			if(GameObject.Find(a_Boc).tag == "Bomb")
				init--;
			// A repeated pick only rewrites the same tag and symbol, so the bomb count still ends
			// at ten.
			GameObject.Find(a_Boc).tag = "Bomb";
			GameObject.Find(a_Boc).GetComponent<TextMesh>().text = "☼";
		}
		
		// Counts bombs among the existing neighbours of each non-bomb cell, which is at most
		// eight. The branches choose which neighbour indices to test, so lookups never run off the
		// grid and never wrap from one row's end to the next row's start.
		for(int i = 1; i <= 100; i++){
			string a_Boc = "Bloc" + i;
			// Bomb cells are skipped because their text is the bomb symbol, which int.Parse could
			// not read, and their Bomb tag must not be replaced by a flag tag.
			if(GameObject.Find(a_Boc).tag == "Bomb"){
				continue;
			}
			// Top-left corner: only right (2), below (11) and below-right (12) exist.
			if(i == 1){
				if(GameObject.Find("Bloc2").tag == "Bomb"){
					// Each hit parses the current text, adds one and writes it back, then sets the
					// tag to flag plus the new count. With bombs at 2 and 12, Bloc1 goes from 0 to
					// 1 to 2 and ends tagged flag2.
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc11").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc12").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if( i >= 2 && i <= 9 ){
				// Top edge, 2 to 9: left, right and the three cells of the row below (i+9, i+10,
				// i+11). For i = 5 those are 6, 4, 14, 15 and 16.
				if(GameObject.Find("Bloc" + (i+1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i == 10){
				// Top-right corner: left (9), below-left (19) and below (20).
				if(GameObject.Find("Bloc9").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc19").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc20").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i == 11 || i == 21 || i == 31 || i == 41 || i == 51 || i == 61 || i == 71 || i == 81){
				// Left edge, 11 to 81: i-1, i+9 and i-11 are left out because they would land on
				// the previous row's right end. For i = 21 the neighbours checked are 11, 12, 22,
				// 31 and 32.
				if(GameObject.Find("Bloc" + (i-10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i == 20 || i == 30 || i == 40 || i == 50 || i == 60 || i == 70 || i == 80 || i == 90){
				// Right edge, 20 to 90: i+1, i-9 and i+11 are left out because they would land on
				// the next row's left end. For i = 30 the neighbours checked are 20, 19, 29, 39
				// and 40.
				if(GameObject.Find("Bloc" + (i-10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i == 91){
				// Bottom-left corner: above (81), above-right (82) and right (92).
				if(GameObject.Find("Bloc81").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc82").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc92").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i >= 92 && i <= 99){
				// Bottom edge, 92 to 99: the three cells of the row above plus left and right. For
				// i = 95 those are 84, 85, 86, 94 and 96.
				if(GameObject.Find("Bloc" + (i-11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else if(i == 100){
				// Bottom-right corner: above-left (89), above (90) and left (99).
				if(GameObject.Find("Bloc89").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc90").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc99").tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}else{
				// Interior cells, 12 to 19, 22 to 29 and so on up to 82 to 89, reach this branch
				// because every edge and corner index was caught above. All eight neighbours are
				// checked: i-11, i-10, i-9, i-1, i+1, i+9, i+10 and i+11. For i = 45 that is 34,
				// 35, 36, 44, 46, 54, 55 and 56.
				if(GameObject.Find("Bloc" + (i-11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i-1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+1)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+9)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+10)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
				if(GameObject.Find("Bloc" + (i+11)).tag == "Bomb"){
					GameObject.Find(a_Boc).GetComponent<TextMesh>().text = (int.Parse(GameObject.Find(a_Boc).GetComponent<TextMesh>().text)+1).ToString();
					GameObject.Find(a_Boc).tag = "flag" + GameObject.Find(a_Boc).GetComponent<TextMesh>().text;
				}
			}
		}
			
		// Cells with no adjacent bombs get blank text but keep the tag flag0. Every Bloc's
		// renderer is then turned off, so no number or bomb symbol is visible when Start returns.
		for(int j = 1; j <= 100 ; j++){
			string a_Boc = "Bloc" + j;
			if(GameObject.Find(a_Boc).GetComponent<TextMesh>().text == "0")
				GameObject.Find(a_Boc).GetComponent<TextMesh>().text = "";
			GameObject.Find(a_Boc).GetComponent<Renderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// Runs every frame but does nothing; no method in this class changes the board after Start.
	/// </summary>
	public virtual void Update () {}
}
