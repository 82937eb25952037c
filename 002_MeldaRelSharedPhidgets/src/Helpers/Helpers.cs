namespace MeldaRel.SharedPhidgets.Helpers
{
    // SimulationGraphicLCDFrame imports this namespace; none of its types is used.
}
