/*
 * Declares a callback taking an id, a double progress value and a bool-result callback.
 */
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
