/// <summary>
/// How a level ended; GamePlayManager shows the matching dialog.
/// </summary>
public enum GameOverState { Success, Fail };
