/*
 * Defines managers that report a three-state ManagerStatus and start through Startup.
 */
using UnityEngine;

public enum ManagerStatus
{
    Shutdown,
    Initializing,
    Started
}

public interface IGameManager
{
    ManagerStatus status { get; }

    void Startup();
}
