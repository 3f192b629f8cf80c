/*
 * At start, sets this object's label to one of four inspector strings chosen by saves.lang_setup
 * from 1 to 4. Any other value leaves the label's existing text.
 */
using UnityEngine;

public class change_lang : MonoBehaviour {
	

	public Save_score saves;
	public UILabel yourText;

	public string en = "";
	public string es = "";
	public string ge = "";
	public string du = "";

	void Start () {
		yourText = gameObject.GetComponent<UILabel>();

		if(saves.lang_setup == 1){
			yourText.text = en;
		}

		if(saves.lang_setup == 2){
			yourText.text = es;
		}
		
		if(saves.lang_setup == 3){
			yourText.text = ge;
		}

		if(saves.lang_setup == 4){
			yourText.text = du;
		}

	}

	void Update () {
	
	}
}
