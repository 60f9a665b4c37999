/*
 * One detail of a setup entry, holding its value's type.
 */
namespace DalteviaHub.Model
{
    public class PosSetupDetails
    {
        public ValueFieldType valueType { get; set; }
    }
}
