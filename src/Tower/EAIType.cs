namespace Tower
{
    /// <summary>
    /// Kind of an AI on the role's stack (CAIBase.GetAIType). t_role_ai.t_end_ai lists these
    /// numbers ("1+5"), so the values are shared with the table data. Nothing in the code gives
    /// them; they were chosen as the t_role_ai row that starts the AI minus 100 (InputMoveEvent
    /// reads row 101, so Move is 1). VisitNPC takes the unused row 116, CrossMapMoveOld and
    /// PickUpItem (only ever inner AIs) the unused rows 119 and 120, and the always-on
    /// AutoDefender, which no row stops, 0.
    /// </summary>
    public enum EAIType
    {
        AutoDefender = 0,
        Move = 1,
        AttackMove = 2,
        ChangeDefender = 3,
        Mission = 4,
        HangUp = 5,
        Gather = 6,
        CrossMapMove = 7,
        FollowEscort = 8,
        GangWar = 11,
        FindTarget = 12,
        CollectionNear = 13,
        PlaySerial = 14,
        AIList = 15,
        VisitNPC = 16,
        GoToMapUseItem = 17,
        TransforMap = 18,
        CrossMapMoveOld = 19,
        PickUpItem = 20,
        GoToMapHangUp = 21,
        MoveHangUp = 23,
        MessMove = 24,
    }
}
