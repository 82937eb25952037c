namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// Marks a control that acts as a device in the shared dictionary.
    /// </summary>
    public interface ISimulation
    {
    }
}
