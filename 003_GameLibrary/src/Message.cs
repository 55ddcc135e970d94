namespace GameLibrary
{
    /// <summary>
    /// Packet kinds: the first byte of every session packet.
    /// </summary>
    public enum Message : byte
    {
        RESPONSE_AVATAR = Constants.AVATAR_DESC,
        REQUEST_AVATAR = Constants.AVATAR_REQUESTED,
        STANDARD = Constants.PLAYER_WORLD,
        SCORE = 4,
        GUNSHOT_ANIMATION = Constants.PLAYER_FIRED_PISTOL,
        FAIL = Constants.PLAYER_FRAGGED
    }
}
