/*
 * Merges several input sources into one. On every update it updates each child in turn and
 * combines their results: movement, turn and look values are summed, and the action flags are
 * OR-ed.
 */
using System.Collections.Generic;

namespace GameLibrary.Input
{
    public class CompositeInputSource : BaseInputSource
    {
        List<BaseInputSource> _Sources = new List<BaseInputSource>();

        public CompositeInputSource(BaseInputSource[] sources)
        {
            // If null is passed, the list stays empty and the composite reports no input on every
            // frame.
            if (sources != null)
                _Sources.AddRange(sources);
        }

        protected override void CalculateMovement()
        {
            // Iterate through the sources at readd the data
            foreach (BaseInputSource source in _Sources)
            {
                // Read events from the source
                source.Update();

                // Combines the events
                _MoveAmount += source.MoveAmount;
                // GameProperties holds XZControl and YControl, and the options screen toggles each
                // between 1 and -1. For example, a child turn of 0.5 with XZControl at -1 adds
                // -0.5, which inverts the axis.
                _TurnAmount += source.TurnAmount * GameProperties.XZControl;
                _LookUpDownAmount += source.LookUpDownAmount * GameProperties.YControl;
                _Aquire |= source.Aquire;
                _Jump |= source.Jump;
                _NextItem |= source.NextItem;
                _PreviousItem |= source.PreviousItem;
                _UseItem |= source.UseItem;
            }
        }
    }
}
