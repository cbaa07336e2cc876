/*
 * Round-trips plain objects through the Utils serializer: one serializer saves to data and a new
 * one of the same root type loads it back. The test checks that fields, GenericCollection items
 * and CustomOption values survive. The second test registers Mark<float> under a name on both
 * sides, so generic items saved without types still load back.
 */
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

    public class Mark<T>
    {
        public T Height;
    }

    public class Rack
    {
        public GenericCollection<Mark<float>> Marks = new GenericCollection<Mark<float>>();
    }

    [Fact]
    public void SavedProjectDataLoadsBackWithItsCollectionsAndOptions()
    {
        var room = new Room { Name = "Archive" };
        room.Walls.Add(new Wall { Length = 120.5f });
        room.Walls.Add(new Wall { Length = 48f });
        // Only the second wall gets a finish, so an unset option sits beside a set one.
        room.Walls[1].Finish.Value = "Oak";

        var data = new global::Utils.Serializer.Serializer(typeof(Room)).SaveToData(room);
        // A new serializer is used, so nothing kept from the save can help the load.
        var loaded = (Room)new global::Utils.Serializer.Serializer(typeof(Room)).Load(data, true);

        Assert.Equal("Archive", loaded.Name);
        Assert.Equal(new[] { 120.5f, 48f }, new[] { loaded.Walls[0].Length, loaded.Walls[1].Length });
        Assert.Equal("Oak", loaded.Walls[1].Finish.Value);
    }

    [Fact]
    public void GenericClassItemsSavedWithoutTypesLoadBackAsTheirRegisteredClosedType()
    {
        // Save and load each use their own serializer, and the same registration is made in both.
        global::Utils.Serializer.Serializer NewSerializer()
        {
            var serializer = new global::Utils.Serializer.Serializer(typeof(Rack));
            // The closed generic type is registered under the name FloatMark.
            serializer.Register(new global::Utils.Serializer.ClassDescriptor("FloatMark", typeof(Mark<float>)));
            return serializer;
        }
        var rack = new Rack();
        rack.Marks.Add(new Mark<float> { Height = 1.75f });

        var loaded = (Rack)NewSerializer().Load(NewSerializer().SaveToData(rack), true);

        Assert.Equal(1.75f, loaded.Marks[0].Height);
    }
}
