using UnityEngine;

/*This class handles the generation of the button and assign
 * types and kind of object for the button including the buttons
 * name.
 */
public class GenericButton  {
	//This is used to create the object for the button as often as user wants 
	//according to the buttoon type if its play,leaderboard or quit.
	public GenericButton (string name, ButtonType type) {
		// SceneIndex stays 0 here. CommonMenuUtility would pass that 0 on for Play, and for
		// LeaderBoard it opens nothing.
		Name = name;
		Type = type;
	}
	//By passing the button name 
	public GenericButton (string name, ButtonType type, int sceneIndex) {
		Name = name;
		Type = type;
		SceneIndex = sceneIndex;
	}

	public string Name { get; set; }
	public ButtonType Type { get; set; }
	public int SceneIndex { get; set; }
	

}
