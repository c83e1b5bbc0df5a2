/*
 * Calls the base class onOpen once, when Start runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class OverScene:baseGuizi{
    

    private void Start(){
        onOpen();
    }
}
