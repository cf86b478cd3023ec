/*The kinds of button that the menus generate; each menu acts on
 * the type of the button that was clicked.
 */
public enum ButtonType {
	Play,
	Resume,
	Exit,
	LeaderBoard,
	LeaderBoardMain,
	Action,
	Back,
	MainMenu,
	SubmitScore,
	Sound
}
