/*
 * Static wrappers let callers reach the audio manager. Each play method returns the manager's id,
 * which StopSnd takes to stop that sound; PlayMusic and PlayEffect pass null for the manager's
 * extra arguments.
 */
using Tower;

/**@Brief
 * 音效
 * */
public class SndBridge
{
    //播放背景音乐
    public static int PlayBGM(string name)
    {
        int id = CAudioManager.GetInstance().PlayBGM(name);
        return id;
    }

    //停止背景音乐
    public static void StopBGM()
    {
        CAudioManager.GetInstance().StopBGM();
    }

    //播放音乐
    public static int PlayMusic(string name)
    {
        int id = CAudioManager.GetInstance().PlayMusic(name, null);
        return id;
    }

    //播放单次音效
    public static int PlayEffect(string name, bool louder)
    {
        int id = CAudioManager.GetInstance().PlayEffect(name, null, louder, null);
        return id;
    }

    //停止某音乐
    public static void StopSnd(int id)
    {
        CAudioManager.GetInstance().Stop(id);
    }
}
