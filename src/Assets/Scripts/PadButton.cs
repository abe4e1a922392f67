using UnityEngine;
using System.Collections;

//keypad button, the buttons of one pad share its display

public class PadButton : MonoBehaviour {

	public GUIText gText;
	public int number;
	public string code = "1234";
	
	public bool isReady {
		get { return gText.text == code; }
	}
	
	IEnumerator SetNum () {
	
		gText.text += number;
		
		//wrong code, clear it after a moment
		if(gText.text.Length == 4 && !isReady){
			yield return new WaitForSeconds(0.5f);
			gText.text = "";
		}
	}
}
