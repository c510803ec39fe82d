/*
 * Three hover handlers that differ only in their Animator state names, so each button can play its
 * own enter animation when the mouse arrives and its normal one when it leaves. Unity sends these
 * mouse events only to objects with a collider, and the Animator cached in Start must exist on the
 * same object. On exit the scale is also set back to 1, undoing any growth the enter animation
 * left behind.
 */
using UnityEngine;

public class BtnController1 : MonoBehaviour
{
    private Animator anim;

    public void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }
    
    public void OnMouseEnter()      // 버튼 위에 마우스가 오버할시
    {
        anim.Play("MouseEnter");    // MouseEnter 애니메이션 실행
        Debug.Log("Mouse Enter");

    }

    public void OnMouseExit()       // 버튼 위에 마우스 떠났을시
    {
        anim.Play("Normal");    // Normal 애니메이션 실행
        Debug.Log("Mouse Exit");
        GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);   // MouseEnter에서 버튼이 재생된만큼 다시 축소
    }
}

public class BtnController2 : MonoBehaviour
{
    private Animator anim;

    public void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    public void OnMouseEnter()
    {
        anim.Play("MouseEnter1");
        Debug.Log("Mouse Enter");

    }

    public void OnMouseExit()
    {
        anim.Play("Normal1");
        Debug.Log("Mouse Exit");
        GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
}

public class BtnController3 : MonoBehaviour
{
    private Animator anim;

    public void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    public void OnMouseEnter()
    {
        anim.Play("MouseEnter2");
        Debug.Log("Mouse Enter");

    }

    public void OnMouseExit()
    {
        anim.Play("Normal2");
        Debug.Log("Mouse Exit");
        GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
}
