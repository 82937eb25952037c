namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// The metadata of a simulated device. The simulations publish theirs under "metadata/"
    /// themselves, so it holds nothing of its own.
    /// </summary>
    public class MetadataCollection
    {
    }
}
