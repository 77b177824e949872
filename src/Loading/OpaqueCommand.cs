using System;

namespace Loading
{
    /// <summary>Semi-transparent "please wait" overlay helper.</summary>
    public class OpaqueCommand
    {
        /// <summary>Removes the overlay shown earlier (ShowOpaqueLayer is not called from src/).</summary>
        public void HideOpaqueLayer() => throw new NotImplementedException();
    }
}
