/*
 * Holds a contact's identifier and name as two settable strings.
 */
namespace Tortatia.MoNet
{
    public class Contact
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
