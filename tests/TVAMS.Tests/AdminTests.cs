/*
 * Runs three database tests in the shared "db" collection through the screens' controllers: a
 * password change checked by logging in with the old and the new password, the audit entry left by
 * a customer update, and a promotion's contract sections being replaced along with the customers
 * they bring. Each test suffixes its codes and names with TestData.NewKey. The password test
 * switches the context's current user, so it must log the admin back in; the audit test expects
 * the admin login as the user of its change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Administration: change of password, the audit of an object, the contract sections of a promotion.
    /// </summary>
    [Collection("db")]
    public class AdminTests
    {
        [Fact]
        public void ChangePasswordNeedsTheCurrentOneAndTheNewOneLogsIn()
        {
            string k = TestData.NewKey();
            AppUserDTO user = TestData.Add(new UCManageAppUserCtrl(), new AppUserDTO { UserName = "nv" + k, Password = "cu" + k, EmployeeID = TVAMSContext.User.EmployeeID });
            UCChangePasswordCtrl ctrl = new UCChangePasswordCtrl();
            try
            {
                // A wrong current password must be refused before the right one is accepted. Both
                // calls name the user by UserName.
                Assert.False(ctrl.ChangePassword("sai" + k, "moi" + k, user.UserName));
                Assert.True(ctrl.ChangePassword("cu" + k, "moi" + k, user.UserName));
                // SetCurrentUser both checks the credential and replaces the context's user, so
                // after the next line the test runs as the new user.
                Assert.False(TVAMSContext.SetCurrentUser(new Credential(user.UserName, "cu" + k)));
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(user.UserName, "moi" + k)));
            }
            finally
            {
                // Restores the admin as current user even when an assertion fails; later tests in
                // the collection, such as the audit test expecting DatabaseFixture.AdminLogin,
                // rely on it.
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword)));
            }
        }

        [Fact]
        public void UpdateOfACatalogueRowIsAuditedWithTheChangedField()
        {
            string k = TestData.NewKey();
            UCManageCustomerCtrl customers = new UCManageCustomerCtrl();
            CustomerDTO customer = TestData.Add(customers, new CustomerDTO { Code = "KH" + k, Name = "Cũ " + k });
            customer.Name = "Mới " + k;
            Assert.True(customers.Update(customer));

            // Single picks the update entry among the object's audits and also fails if the update
            // was logged more than once.
            AuditDTO audit = new UCManageAuditCtrl().GetAuditOfObj(customer.ID).Single(a => a.Command == (short)ObjectCommand.Update);
            // Changes holds the changed field as a CRLF-led line "Field: old -> new"; only Name
            // changed here, so it is that one line.
            Assert.Equal(new[] { "Customer", DatabaseFixture.AdminLogin, "\r\nName: Cũ " + k + " -> Mới " + k },
                new[] { audit.ObjectType, audit.UserName, audit.Changes });
        }

        [Fact]
        public void PromotionSectionsAreReplacedWithTheirCustomers()
        {
            string k = TestData.NewKey();
            UCManagePromotionCtrl ctrl = new UCManagePromotionCtrl();
            PromotionDTO promotion = TestData.Add(ctrl, new PromotionDTO { Code = "KM" + k, Name = "Khuyến mãi " + k, Content = "",
                ValidFrom = new DateTime(2031, 1, 1), ValidTo = new DateTime(2031, 12, 31) });
            ContractSectionDTO s1 = TestData.Section("DA" + k, 0), s2 = TestData.Section("DB" + k, 0);
            Guid cus1 = Contract.GetContractByID(s1.ContractID).CustomerID, cus2 = Contract.GetContractByID(s2.ContractID).CustomerID;

            Assert.True(ctrl.SaveSections(promotion.ID, new List<ContractSectionDTO> { s1, s2 }));
            Assert.Equal(new[] { s1.ID, s2.ID }.OrderBy(g => g), ctrl.GetSections(promotion.ID).Select(s => s.ID).OrderBy(g => g));
            Assert.Equal(new[] { cus1, cus2 }.OrderBy(g => g), ctrl.GetCustomerList(promotion.ID, false).Select(c => c.ID).OrderBy(g => g));
            Assert.Equal(s1.ContractID, ctrl.GetContractsOfCustomer(cus1).Single().ID);
            Assert.Equal(s1.ID, ctrl.GetSectionsOfContract(s1.ContractID).Single().ID);

            // A list holding only s2 replaces the promotion's sections rather than adding to them.
            Assert.True(ctrl.SaveSections(promotion.ID, new List<ContractSectionDTO> { s2 }));
            Assert.Equal(s2.ID, ctrl.GetSections(promotion.ID).Single().ID);
            Assert.Equal(cus2, ctrl.GetCustomerList(promotion.ID, false).Single().ID);
            // With true the list still holds cus1, whose section was just removed, so that flag
            // gives more than the customers of the current sections.
            Assert.Contains(cus1, ctrl.GetCustomerList(promotion.ID, true).Select(c => c.ID));
        }
    }
}
