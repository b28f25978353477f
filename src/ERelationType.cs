/// <summary>
/// Group of a row in the friends window, passed on as an int: 0 gets the menu with delete, 1 the
/// menu with add friend (deleting removes a stranger), and the others the menu with move out; rows
/// of 2 cannot be selected.
/// </summary>
public enum ERelationType
{
    Friend = 0,
    RecentContacts = 1,
    blacklist = 2,
    enemy = 3,
}
