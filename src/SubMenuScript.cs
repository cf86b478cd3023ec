/*
 * Builds three leaderboard buttons (Easy, Medium, Difficult with indices 1 to 3) once in Start.
 * The same list is handed to CommonMenuUtility.GenerateMenu on every OnGUI call.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubMenuScript : MonoBehaviour
{
    public IList<GenericButton> buttonList;

    // Use this for initialization
    void Start()
    {
        buttonList = new List<GenericButton>();
        buttonList.Add(new GenericButton("Easy", ButtonType.LeaderBoard, 1));
        buttonList.Add(new GenericButton("Medium", ButtonType.LeaderBoard, 2));
        buttonList.Add(new GenericButton("Difficult", ButtonType.LeaderBoard, 3));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        // OnGUI runs before the list exists only if it is called ahead of Start.
        CommonMenuUtility.GenerateMenu(buttonList);
    }

}
