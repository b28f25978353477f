namespace Tower
{
    public partial class Global
    {
        /// <summary>
        /// t_global row ids named in code. IsCanUseSkill is 10083 (CPlayer names it in its log);
        /// the other ids were chosen among free rows next to it.
        /// </summary>
        public enum EGlobal
        {
            IsCanUseSkill = 10083,
            NewPlayerLevel = 10084,
            MountReducaTime = 10085,
            HideWeaponTime = 10086,
            RideShowOtherPlayerTime = 10087,
        }

        /// <summary>
        /// Merge state of the server (CRole.GetMergeState). Merged is 0: names lose their server
        /// prefix in that state (EntityToLuaTools.GetMergeName).
        /// </summary>
        public enum EMergeState
        {
            Merged = 0,
            Unmerged = 1,
        }
    }
}
