/*
 * Chat channels 0 to 8; Count is 9, the number of channels including ChatAll.
 */
namespace CysaVel.UI
{
    public enum ChatType
    {
        ChatAll,
        ChatWorld,
        ChatCountry,
        ChatGang,
        ChatTeam,
        ChatPrivate,
        ChatSystem,
        ChatCurrent,
        ChatQieCuo,
        Count
    }
}
