/*
 * Spawns the AudioController prefab from Resources once per run and then removes itself. Any later
 * copy, and any copy created while stubbing is set, destroys itself at once. The static loaded
 * flag persists across scene loads, so the check holds for the whole run.
 */
using UnityEngine;

public class LoadAudioController : MonoBehaviour
{
    public static bool loaded;
    private static ResourceRequest req;
    public static bool stubbing;
    private bool isDestroyed;

    private void Awake()
    {
        if (stubbing)
        {
            isDestroyed = true;
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        if (!loaded)
        {
            loaded = true;
            Instantiate(Resources.Load("AudioController"));
            Destroy(gameObject);
        }
        else
        {
            isDestroyed = true;
            Destroy(gameObject);
        }
    }
}
