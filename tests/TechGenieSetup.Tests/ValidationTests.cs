/*
 * Checks CommonHelper's email check and the rules ActivationEntity applies to the user name, the
 * email and whether that email already exists.
 */
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Bll;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void IsValidEmailAddressTakesAnAddressAndRejectsOtherText()
        {
            Assert.True(CommonHelper.IsValidEmailAddress("ann.lee@example.com"));
            // A long top-level domain is accepted, while an address with no dot after the @ is
            // rejected.
            Assert.True(CommonHelper.IsValidEmailAddress("ann.lee@example.museum"));
            Assert.False(CommonHelper.IsValidEmailAddress("ann.lee@example"));
        }

        private static ActivationEntity Entity(string userName, string email, bool isEmailExists)
        {
            ActivationEntity entity = new ActivationEntity();
            entity.UserName = userName;
            entity.Email = email;
            entity.IsEmailExists = isEmailExists;
            return entity;
        }

        [Fact]
        public void ActivationEntityIsValidWithANameAndAnEmail()
        {
            ActivationEntity entity = Entity("Ann", "ann@example.com", false);

            Assert.True(entity.IsValid());
            // For a valid entity, the indexer returns null for each field name, meaning no error.
            Assert.Null(entity["UserName"]);
            Assert.Null(entity["Email"]);
            Assert.True(Entity("Ann", "ann@example.museum", false).IsValid());
        }

        [Fact]
        public void ActivationEntityTellsWhatIsWrong()
        {
            // A name made only of whitespace counts as missing.
            ActivationEntity noName = Entity(" ", "ann@example.com", false);
            ActivationEntity badEmail = Entity("Ann", "ann@", false);
            // The name and email are well formed here, so IsEmailExists alone makes the entity
            // invalid.
            ActivationEntity emailInUse = Entity("Ann", "ann@example.com", true);

            Assert.False(noName.IsValid());
            Assert.Equal("UserName is required", noName["UserName"]);
            Assert.False(badEmail.IsValid());
            Assert.Equal("Please enter valid Email", badEmail["Email"]);
            Assert.False(emailInUse.IsValid());
            Assert.Contains("already in use", emailInUse["Email"]);
        }
    }
}
