// Stands in for Scenes.cs while the game types it builds with do not build yet (src/Game.csproj's
// left-out list): registers no scene. Delete this file, and the Compile Remove of Scenes.cs in
// Example.csproj, once they do.
public static partial class Scenes
{
    public static void Register() { }
}
