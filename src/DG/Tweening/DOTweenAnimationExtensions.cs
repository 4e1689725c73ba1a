/*
 * Adds IsSameOrSubclassOf to Type, which is true when a type equals the base type or derives from
 * it.
 */
using System;

// Used to let custom tween animations work with DOTweenAnimation
namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {   
        public static bool IsSameOrSubclassOf(this Type t, Type tBase)
        {
            return t.IsSubclassOf(tBase) || t == tBase;
        }
    }
}
