/*
 * Holds one record of three strings, which LoadData fills in the order window, open sound, close
 * sound.
 */
namespace Data.Beans
{
    public class t_wnd_soundBean : Data.Containers.BaseBin
    {

        /// <summary>
        /// 窗口
        /// </summary>
        public string t_wnd { get; set; }
        /// <summary>
        /// 窗口打开声音
        /// </summary>
        public string t_open_snd { get; set; }
        /// <summary>
        /// 窗口关闭声音
        /// </summary>
        public string t_close_snd { get; set; }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // These reads must follow the stored order. A null stream leaves all three strings
                // null.
                this.t_wnd = dis.ReadUTF();
                this.t_open_snd = dis.ReadUTF();
                this.t_close_snd = dis.ReadUTF();

            }
        }
    }
}
