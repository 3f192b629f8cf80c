using UnityEngine;

/// <summary>
/// Shows the end panel that checkpointsystem asks for and stops time behind it. checkpointsystem's
/// Start resumes time for the next attempt.
/// </summary>
public class GameManager : MonoBehaviour {

	public GameObject level_comp_panel;
	public GameObject game_comp_panel;
	public GameObject level_failed_panel;

	public void init_level_comp(){
		show_panel(level_comp_panel);
	}

	public void init_game_comp(){
		show_panel(game_comp_panel);
	}

	public void init_level_failed(){
		show_panel(level_failed_panel);
	}

	void show_panel(GameObject panel){
		panel.SetActive(true);
		Time.timeScale = 0;
	}
}
