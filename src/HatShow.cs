/*
 * Reveals a hat and glow on the win dialog one second after ShowHat, hiding stars by unlocked
 * world, then animating them in a DOTween sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HatShow : MonoBehaviour {
    public Image hat;
    public Image lightStar;
    public Sprite hatSprite;
    public void ShowHat()
    {

        if (transform.parent.name.Equals("WinDialog"))
        {
            // Invoke looks up Show by name, so renaming Show breaks the delay.
            Invoke("Show", 1.0f);
        }
        
    }
    void Show()
    {
        int world = Prefs.unlockedWorld;
        if (world > 2)
        {
            // Worlds above 2 map back onto 0–2 with the alternate hat sprite; world 4 becomes 1.
            world -= 3;
            hat.sprite = hatSprite;
        }
        for (int i = 0; i < 3; i++)
        {
            // Star i+1 stays only while i <= world, so world 1 keeps Star1 and Star2.
            if (i>world)
            {
                transform.FindChild("Stars").FindChild("Star" + (i + 1)).gameObject.SetActive(false);
            }
        }
        
        Debug.Log(1111);
        hat.gameObject.SetActive(true);
        lightStar.gameObject.SetActive(true);
        Debug.Log(2222);
        Sequence seq = DOTween.Sequence();
        seq.Append(hat.transform.DOMoveY(hat.transform.position.y + 20f, 0.2f).From().SetEase(Ease.InQuad));
        seq.Insert(0.6f, lightStar.transform.DOScale(0, 0.6f).From().SetEase(Ease.InOutQuart));
        seq.Insert(0.6f, lightStar.DOFade(0, 0.5f).From().SetEase(Ease.InOutQuad));
        seq.Insert(0.3f, transform.DOMoveY(transform.position.y - 0.5f, 0.05f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear));
    }
}
