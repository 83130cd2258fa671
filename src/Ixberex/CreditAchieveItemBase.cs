/*
 * Adds nothing to CreditTaskItemBase, so an achievement row behaves exactly like a task row.
 */
using UnityEngine;
using DG.Tweening;
using SydaTia.Game;

namespace Ixberex
{
    public class CreditAchieveItemBase : CreditTaskItemBase
    {

    }
}
