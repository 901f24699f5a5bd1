using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Repositories;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Tasks;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using Xunit;

namespace LorviNo.Tests
{
    public class GenericStorageTests
    {
        /// <summary>
        /// A new storage per test, since xUnit builds one instance per test. Fresh GUID keys mean
        /// no two tasks share a key unless a test gives them one.
        /// </summary>
        private readonly GenericStorage _storage = new GenericStorage();

        private static TaskModelLightDto Task(string name)
        {
            // MobileId is the key that Insert, Get and Delete go by.
            return new TaskModelLightDto { MobileId = Guid.NewGuid().ToString(), Name = name };
        }

        [Fact]
        public void InsertReplacesByKeyUnlessUpdateIsOff()
        {
            var task = Task("first");
            _storage.Insert(task);
            // By default a second insert under the same key replaces the row, leaving one entry
            // with the newer name.
            _storage.Insert(new TaskModelLightDto { MobileId = task.MobileId, Name = "second" });

            Assert.Equal("second", _storage.Get<TaskModelLightDto>(task.MobileId).Name);
            Assert.Single(_storage.Find<TaskModelLightDto>(t => t.MobileId == task.MobileId));

            // With update off, an existing key throws and the stored row stays as it was.
            Assert.ThrowsAny<Exception>(() => _storage.Insert(new TaskModelLightDto { MobileId = task.MobileId, Name = "third" }, false));
            Assert.Equal("second", _storage.Get<TaskModelLightDto>(task.MobileId).Name);
        }

        [Fact]
        public void InsertAllKeepsNoneWhenOneAddFails()
        {
            var stored = Task("stored");
            _storage.Insert(stored);
            var fresh = Task("fresh");

            // The second item clashes with the stored key. The whole batch is undone, so the fresh
            // item listed before it is not kept either.
            Assert.ThrowsAny<Exception>(() => _storage.InsertAll(new[] { fresh, new TaskModelLightDto { MobileId = stored.MobileId } }, false));

            Assert.Null(_storage.Get<TaskModelLightDto>(fresh.MobileId));
        }

        [Fact]
        public void DeleteRemovesOnlyTheGivenEntities()
        {
            var kept = Task("kept");
            var deleted = Task("deleted");
            _storage.InsertAll(new[] { kept, deleted });

            _storage.Delete(_storage.Get<TaskModelLightDto>(deleted.MobileId));

            Assert.Null(_storage.Get<TaskModelLightDto>(deleted.MobileId));
            Assert.NotNull(_storage.Get<TaskModelLightDto>(kept.MobileId));
            Assert.Contains(_storage.GetAll<TaskModelLightDto>(), t => t.MobileId == kept.MobileId);
        }

        [Fact]
        public void StoredTaskKeepsItsLocations()
        {
            var locations = new[] { new LocationDto { MobileId = Guid.NewGuid().ToString(), Name = "Shop" } }.ToList();
            // The locations given to the constructor must come back when the task is read from
            // storage.
            var task = new TaskModelLightDto(locations, new[] { 1 }.ToList(), null, null, null) { MobileId = Guid.NewGuid().ToString() };

            _storage.Insert(task);

            Assert.Equal("Shop", _storage.Get<TaskModelLightDto>(task.MobileId).Locations.Single().Name);
        }

        [Fact]
        public void AStoredPhotoStepKeepsItsFilesAndTheOptionOfItsNextStep()
        {
            var step = new TaskCommandResponse
            {
                CommandId = 1,
                CommandType = CommandType.Photo,
                NextCommandRelation = new List<NextCommandRelation> { new NextCommandRelation { NextCommandId = 2, OptionId = 7 } },
                Data = new ApiTaskCommandPhoto { Files = new List<ApiFile> { new ApiFile { FileName = "a.jpg" } }, ExamplePhotos = new List<string>() }
            };

            // Store returns what was saved, so the photo files and the option of the next step are
            // read back through the repository.
            var stored = new CommandsRepository(_storage).Store(new List<TaskCommandResponse> { step }).Single();

            Assert.Equal("a.jpg", ((ApiTaskCommandPhoto)stored.Data).Files.Single().FileName);
            Assert.Equal(7, stored.NextCommandRelation.Single().OptionId);
        }
    }
}
