/// <summary>
/// Integer ids for notifications sent through the facade, numbered 0 to 21 with no gaps or repeats,
/// so each value names one event. They must stay compile-time constants, because GameMediator uses
/// them as switch case labels.
/// </summary>
public sealed class Notifications
{
    public const int SHOW_COUNTDOWN = 0;
    public const int PLAY_SOUND = 1;
    public const int STOP_SOUND = 2;
    public const int PLAY_MUSIC = 3;
    public const int PLAY_BGMUSIC = 4;
    public const int SHOW_MAIN = 5;
    public const int HIDE_MAIN = 6;
    public const int SHOW_HELP = 7;
    public const int HIDE_HELP = 8;
    public const int SHOW_RANK = 9;
    public const int SHOW_RATE = 10;
    public const int LOAD_GAME = 11;
    public const int SHOW_SELECT_CAR = 12;
    public const int HIDE_SELECT_CAR = 13;
    public const int SHOW_NOT_ENOUGH_GOLD = 14;
    public const int SHOW_EXIT = 15;
    public const int START_GAME = 16;
    public const int RESTART_GAME = 17;
    public const int PAUSE_GAME = 18;
    public const int GAME_OVER = 19;
    public const int RESUME_GAME = 20;
    public const int SOUND_OFF = 21;
}
