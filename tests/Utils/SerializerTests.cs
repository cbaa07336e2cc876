using Utils.Core;
using Xunit;

namespace Tests.Utils;

public class SerializerTests
{
    public class Wall
    {
        public float Length;
        public CustomOption<string> Finish = new CustomOption<string>();
    }

    public class Room
    {
        public string Name;
        public GenericCollection<Wall> Walls = new GenericCollection<Wall>();
    }

    [Fact]
    public void SavedProjectDataLoadsBackWithItsCollectionsAndOptions()
    {
        var room = new Room { Name = "Archive" };
        room.Walls.Add(new Wall { Length = 120.5f });
        room.Walls.Add(new Wall { Length = 48f });
        // Only the second wall gets a finish, so the option must load back on the right element.
        room.Walls[1].Finish.Value = "Oak";

        var data = new global::Utils.Serializer.Serializer(typeof(Room)).SaveToData(room);
        // A second Serializer does the loading, so only the saved data can carry the room back.
        var loaded = (Room)new global::Utils.Serializer.Serializer(typeof(Room)).Load(data, true);

        Assert.Equal("Archive", loaded.Name);
        Assert.Equal(new[] { 120.5f, 48f }, new[] { loaded.Walls[0].Length, loaded.Walls[1].Length });
        Assert.Equal("Oak", loaded.Walls[1].Finish.Value);
    }
}
