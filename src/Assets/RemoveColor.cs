using UnityEngine;
using UnityEngine.UI;
public partial class RemoveColor : MonoBehaviour

{  /// setta il colore al minimo perche in alcune versioni di unity non dava il giusto colore bianco
   Image Background;
    void Awake()
    {
        ZeroAlfa = Color.clear;
        ZeroAlfa.a = 0;
        Background = GetComponent<Image>();
    }

    // Update is called once per frame
   
    void Update()
    {
        // The colour is reapplied every frame, so any colour set elsewhere on this Image is
        // overridden.
        Background.color = ZeroAlfa;
    }
}
