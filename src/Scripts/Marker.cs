/*
 * Shows the pulsing highlight on the last claimed tile. It stays hidden at zero scale and clear
 * color until StartAnimation restores its scale, colors it and sets the animator's start flag.
 */
using UnityEngine;

public class Marker : MonoBehaviour
{
    Animator animator;
    Vector2 scale;
    SpriteRenderer spriteR;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        spriteR = GetComponent<SpriteRenderer>();
    }
    private void Start()
    {
        scale = transform.localScale;
        transform.localScale = Vector2.zero;
    }

    public void StartAnimation(Color c)
    {
        spriteR.color = c;
        transform.localScale = scale;
        animator.SetBool("start", true);
    }

    public void StopAnimation()
    {
        animator.SetBool("start", false);
        transform.localScale = Vector2.zero;
        spriteR.color = Color.clear;
    }
}
