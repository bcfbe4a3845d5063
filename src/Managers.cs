using UnityEngine;

/// <summary>
/// Starts the managers on its object in Awake, so they are ready before any Start.
/// </summary>
public class Managers : MonoBehaviour
{
	public static AudioManager Audio { get; private set; }

	void Awake()
	{
		Audio = GetComponent<AudioManager>();

		foreach (IGameManager _manager in GetComponents<IGameManager>())
		{
			_manager.Startup();
		}
	}
}
