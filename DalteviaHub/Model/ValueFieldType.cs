/*
 * The kinds of value a setup detail holds: BOOLEAN or DATABLE.
 */
namespace DalteviaHub.Model
{
    public enum ValueFieldType
    {
        BOOLEAN,
        DATABLE
    }
}
