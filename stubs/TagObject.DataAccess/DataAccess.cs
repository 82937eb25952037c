// Stand-in for the TagObject.DataAccess library: EnergyLenseDataObject.cs imports the namespace
// and uses none of its types. An empty namespace exists only inside one compilation, so
// EnergyViewer.csproj compiles this file.
namespace TagObject.DataAccess
{
}
