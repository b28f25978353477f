-- The player's login settings: the account the login screen would take, and the character made
-- when the account has none.
return {
    account = "player1",
    characterName = "player1",
    profession = 1,
}
