public static class SceneName
{
    public static string SCENE_ROOM = "";
}
