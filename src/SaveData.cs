/*
 * One save: the player's state together with the island description.
 */
using System;

[Serializable]
public class SaveData
{
    public PlayerSaveData Player;
    public IslandDescription Island;
}
