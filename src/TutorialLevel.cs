/// <summary>
/// The tutorial scene's level: the main game, told apart by its type (the pause menu does not
/// save it).
/// </summary>
public class TutorialLevel : AllTogether {
}
