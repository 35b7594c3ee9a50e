using UnityEngine;

/// <summary>
/// Removes this object as soon as the shared achievDestroy flag is set.
/// </summary>
public class AchievDestroy : MonoBehaviour
{
    //References
    private GameData gd;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the object goes on the first frame after the flag turns true.
        if (gd.achievDestroy == true)
        {
            Destroy(this.gameObject);
        }
    }
}
