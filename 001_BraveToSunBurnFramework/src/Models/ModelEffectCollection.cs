#region Using Statements
using BraveTo.SunBurn.Framework.Graphics.Effects;
using System.Collections.Generic;

#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Stores a collection of Effect instances.
    /// </summary>
    public class ModelEffectCollection : List<Effect>
    {
    }
}
