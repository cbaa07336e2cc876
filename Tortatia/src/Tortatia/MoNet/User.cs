/*
 * JSON model of a related user record, with only its id and name.
 */
namespace Tortatia.MoNet
{
    public class User
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
