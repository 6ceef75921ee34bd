/*
 * Subscribes to twelve of the ids in Notifications and reacts to them in HandleNotification. The
 * facade routes notifications to it once it is registered, which GameUI does in its Start. The
 * pause flag it sets is read back by GameUI when the Home key decides whether to send pause or
 * resume.
 */
using System.Collections.Generic;
using IceEngine.Interfaces;

public class GameMediator : IceEngine.Patterns.Mediator
{
	public GameMediator()
	{
		
	}

	
	//当注册时, 进行的操作.
	//3d手机上, 和UI相关的操作, 最好都加到另外一个mediator上.
	public override void OnRegister()
	{
	}
	
	//关心的消息列表
	public override IList<int> ListNotificationInterests()
	{
		// Each call builds a new list, and the switch in HandleNotification has a case for every
		// id added here. Ids such as HIDE_MAIN or SHOW_EXIT are not among this mediator's
		// interests.
		IList<int> list = new List<int>();

		list.Add(Notifications.PLAY_SOUND);
		list.Add(Notifications.STOP_SOUND);
		list.Add(Notifications.PLAY_MUSIC);
		list.Add(Notifications.PLAY_BGMUSIC);
		list.Add(Notifications.START_GAME);
		list.Add(Notifications.RESTART_GAME);
		list.Add(Notifications.SHOW_COUNTDOWN);
		list.Add(Notifications.PAUSE_GAME);
		list.Add(Notifications.GAME_OVER);
		list.Add(Notifications.RESUME_GAME);
		list.Add(Notifications.SOUND_OFF);
		list.Add(Notifications.SHOW_MAIN);

		return list;
	}
	
	//接受到消息, 进行的相关操作.
	public override void HandleNotification(INotification notification)
	{
		//准备数据
		int notificationName = notification.Name;
		// Only pause and resume have an effect: they set Global.m_gamePause. The other ids fall
		// through to a break.
		switch (notificationName)
		{
		    case Notifications.PLAY_SOUND:
    		    break;
		    case Notifications.STOP_SOUND:
    		    break;
		    case Notifications.PLAY_MUSIC:
    		    break;
		    case Notifications.PLAY_BGMUSIC:
    		    break;
            case Notifications.START_GAME:
                break;
		    case Notifications.RESTART_GAME:
    		    break;
		    case Notifications.PAUSE_GAME:
    		    // GameUI reads this flag on Home to choose between sending PAUSE_GAME and sending
    		    // RESUME_GAME.
    		    Global.m_gamePause = true;
    		    break;
		    case Notifications.GAME_OVER:
    		    break;
		    case Notifications.RESUME_GAME:
    		    Global.m_gamePause = false;
    		    break;
		    case Notifications.SHOW_COUNTDOWN:
    		    break;
		    case Notifications.SOUND_OFF:
    		    break;
		    case Notifications.SHOW_MAIN:
    		    break;
            default:
    		    break;
		}
	}
}
