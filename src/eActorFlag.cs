/*
 * Actor kinds as bit flags; each is a distinct power of two, so they combine.
 */
using System;

[Flags]
public enum eActorFlag
{
    Player = 1,
    Crew = 2,
    Critter = 4
}
