public static class GameManager
{
    public const string generalCode = "";
    public const string timingTime = "";
}
