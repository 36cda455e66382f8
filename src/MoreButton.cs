/*
 * Public handlers for UI buttons, each forwarding a click to the matching AndroidTool.single call.
 */
using UnityEngine;

public class MoreButton : MonoBehaviour
{
    public void ClickMoreGameButton(){
        AndroidTool.single.MoreGame();
    }
    public void ClickKeFuButton(){
        AndroidTool.single.KeFu();
    }
    public void ClickYinSiButton(){
        AndroidTool.single.YinSiButton();
    }
}
