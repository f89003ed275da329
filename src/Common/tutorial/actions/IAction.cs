/*
 * A tutorial step run through Execute, exposing its current clickable GameObject.
 */
using UnityEngine;

namespace Common.tutorial.actions
{
    public interface IAction
    {
        GameObject CurrentClickable { get; }
        void Execute();
    }
}
