using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ScenceMask : MonoBehaviour
{
    public Image top;
    public Image buttom;
    // Start is called before the first frame update
    void Start()
    {
        // Both images empty together over 1.5 seconds, uncovering the screen.
        top.DOFillAmount(0, 1.5f);
        buttom.DOFillAmount(0, 1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
