/*
 * Help guide view that adds no members beyond those of SXUIBaseView.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePanel : SolsaVia.SXUIBaseView
{
   
}
