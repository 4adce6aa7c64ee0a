// Stand-in for the program's hidden string table: it hands back the id followed by "|*"
// (a placeholder, not the text), so that captions, messages and file filters still work.
namespace Localization
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return id + "|*";
        }
    }
}
