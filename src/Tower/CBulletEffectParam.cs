	
/*
 * Extends the view effect parameters with an end entity id and an integer speed.
 */
namespace Tower
{
    public class CBulletEffectParam : CViewEffectParam
	{
		public int endEntityId;
		public int speed;
	}
}
