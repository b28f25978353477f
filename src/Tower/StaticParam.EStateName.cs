namespace Tower
{
    public partial class StaticParam
    {
        /// <summary>
        /// Game state ids sent with SwitchState_Event. INGAME is 2, the id that
        /// CSwitchStateEventParam starts with.
        /// </summary>
        public enum EStateName
        {
            INGAME = 2,
        }
    }
}
