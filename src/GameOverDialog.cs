// The game-over dialog's type: GamePlayScript keeps a field of it and shows the GameOverDialogue object instead.
public class GameOverDialog {
}
