namespace Tower
{
    /// <summary>
    /// Counted marks on an entity (CMarkManager). The server adds and removes them by number
    /// (CBattleService._ResChangeMark), so the values are shared with it. Nothing in the code
    /// gives them; they were chosen. A dash holds 1-10 and 100-106 to block the entity, so the
    /// blocking marks sit in 1-10. UseMoveSkill is a permission the server grants (a movement
    /// skill needs it present), so it sits outside the ranges a dash holds.
    /// </summary>
    public enum EMark
    {
        Move = 1,
        Attack = 2,
        ChangeAction = 3,
        Fly = 4,
        Transfor = 5,
        UseMoveSkill = 200,
    }
}
