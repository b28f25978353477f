namespace Tower
{
    public class CMapTileController
    {
        /// <summary>
        /// Kind of a tile query (the type of CMapTileManager.IsPassByMapPosition).
        /// CollisionInfo is the plain walkable test, type 1.
        /// </summary>
        public enum EMapInfo
        {
            CollisionInfo = 1,
        }
    }
}
