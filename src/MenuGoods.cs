/*
 * Dragged copy of an inventory slot's icon. Its 2D trigger callbacks set isTrigger and triggerGo
 * while it overlaps an object whose name is in the item's UseTarget list and the item is usable.
 * MenuGoodsItem reads these when the drag ends.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 菜单栏-物品
/// </summary>
public class MenuGoods : MonoBehaviour
{
    private Animator anim;
    private GoodsData data;
    public Vector3 initScale;
    private List<string> triggers = new List<string>();
    //是否可以触发
    public bool isTrigger;
    [HideInInspector]
    public GameObject triggerGo;
    public void Init(GoodsData goodsData)
    {
        data = goodsData;
        gameObject.SetActive(true);
        anim = GetComponent<Animator>();
        // AddRange appends, so Clear must run before a re-Init or old targets remain.
        triggers.AddRange(data.UseTarget);
    }

    public void Clear()
    {
        data = null;
        triggerGo = null;
        isTrigger = false;
        triggers.Clear();
        transform.localScale = initScale;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (triggers.Contains(collider.gameObject.name) && data.IsUse)
        {
            isTrigger = true;
            triggerGo = collider.gameObject;
            anim.SetBool("trigger", isTrigger);
            // The 1.2× enlargement happens only on enter; Stay reasserts the trigger state without
            // scaling.
            transform.localScale = initScale * 1.2f;
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        // Exit resets the state for any collider, including ones not in the target list.
        isTrigger = false;
        triggerGo = null;
        anim.SetBool("trigger", isTrigger);
        transform.localScale = initScale;
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (triggers.Contains(collider.gameObject.name) && data.IsUse)
        {
            isTrigger = true;
            triggerGo = collider.gameObject;
            anim.SetBool("trigger", isTrigger);
        }
    }

}
