/// <summary>
/// Two outcomes of a level: success or failure.
/// </summary>
public enum GameOverState
{
    Success,
    Fail
}
