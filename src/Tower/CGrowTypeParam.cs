using System.Collections.Generic;

namespace Tower
{
    /// <summary>
    /// Growth shapes for a copied player look: growth system id (CPlayer.EGrowthSytem) to t_skin
    /// id. CPlayerOutLineCopyer.GetPlayer reads it and returns it to the class cache.
    /// </summary>
    public class CGrowTypeParam : IParam
    {
        public Dictionary<int, int> growData = new Dictionary<int, int>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            growData.Clear();
        }
    }
}
