/*
 * Fills per-option help labels in an open dropdown list. A pointer release or a tap schedules
 * loadHelpStrs 0.1 s later, and it copies optionsHelpsStr into each item's helpText child. Either
 * setter must supply the strings first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
public class DropdownCtrl : MonoBehaviour, IPointerUpHandler
{
    public string[] optionsHelpsStr;

    public void SetOptionsHelpStrs(string[] strs)
    {
        this.optionsHelpsStr = strs;
    }

    public void OnPointerUp(PointerEventData enentData)
    {
       
        // Invoke finds the method by its name string, so renaming loadHelpStrs stops this call
        // without any compile error.
        this.Invoke("loadHelpStrs",0.1f);
    }

    public void SetHelpStrings(string[] strs)
    {
        this.optionsHelpsStr = strs;
    }

    private void setListOptionTextHelp()
    {
        Transform goTrans = this.transform.Find("Dropdown List");
        if(goTrans==null)
        {
            return;
        }
        for (int i = 0; i < this.optionsHelpsStr.Length; i++)
        {
            Transform itemTrans=goTrans.GetChild(i+1);
            Text textHelp = itemTrans.Find("helpText").GetComponent<Text>();
            textHelp.text = this.optionsHelpsStr[i];
        }

    }

    public void HandlePointerTap(PointerEventData eventData)
    {
        this.Invoke("loadHelpStrs", 0.1f);
    }

    void loadHelpStrs()
    {
        Transform goTrans = this.transform.Find("Dropdown List");
        if (goTrans == null)
        {
            return;
        }
        for (int i = 0; i < this.optionsHelpsStr.Length; i++)
        {
            // Child 0 is skipped, so string i goes to child i + 1; three strings fill children 1
            // to 3.
            Transform itemTrans = goTrans.GetChild(i + 1);
            Text textHelp = itemTrans.Find("helpText").GetComponent<Text>();
            textHelp.text = this.optionsHelpsStr[i];
        }
    }
}
