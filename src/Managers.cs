/*
 * The game's managers object: the component the first scene holds. AbstractManagers' Awake creates
 * every manager named here by a Manager property and starts them stage by stage.
 */
using UnityEngine;

public class Managers : DorvaDex.AbstractManagers
{
}
