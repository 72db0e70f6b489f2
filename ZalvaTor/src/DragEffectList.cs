/*
 * Pairs an object type with the drag-and-drop effect to use for it, and collects such pairs in a
 * list that can be built from any number of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvaTor
{
    public class DragEffect
    {
        public Type ObjectType { get; set; }
        public DragDropEffects Effect { get; set; }

        public DragEffect(Type type, DragDropEffects effect)
        {
            ObjectType = type;
            Effect = effect;
        }
    }

    public class DragEffectList : List<DragEffect>
    {
        public DragEffectList()
        { }

        public DragEffectList(params DragEffect[] array)
        {
            for (int i = 0; i < array.Length; i ++)
            {
                this.Add(array[i]);
            }
        }
    }
}
