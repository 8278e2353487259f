/// <summary>
/// Title menu buttons request Tutorial, Discoveries, Highscores and Options.
/// </summary>
public enum FsmTransitionId
{	
	NullTransition = 0,
	Complete,
	Dialog,
	GameOver,
	Rebuild,
	LevelComplete,
	LoadGUI,
	Highscores,
	Game,
	Options,
	Discoveries,
	Tutorial,
	Pause,
	Help
}

/// <summary>
/// Title-screen states include HighScores, Options, Discoveries and TutorialLoad.
/// </summary>
public enum FsmStateId
{ 
	NullStateID = 0,//System
	Player,//Game
	InitialGen,//building rooms
	Monster,//monster turn
	Dialog,//text screen
	Bullets,//extra bullet effects
	LevelGenWait,
	GameOver,
	World,
	GuiOverlay,
	Title,
	HighScores,
	Options,
	Discoveries,
	TutorialLoad,
	Game,
	Pause,
	Help
}
