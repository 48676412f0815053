/*
 * Shows or hides this medal once at Start, based on its parent's position among its siblings.
 */
using UnityEngine;

public class SetMedal : MonoBehaviour
{
    private int currentWorld;
    private int unLockWorld;
    // Start is called before the first frame update
    void Start()
    {
        currentWorld = transform.parent.GetSiblingIndex();

        unLockWorld = Prefs.unlockedWorld;
        // Strict less-than: parent index 2 shows only when unlockedWorld is at least 3.
        if(currentWorld < unLockWorld)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
