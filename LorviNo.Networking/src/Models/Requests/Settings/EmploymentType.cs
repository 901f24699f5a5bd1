/*
 * Employment statuses numbered implicitly from EmployedMinWage (0) to RetiredOverMinWage (17).
 * Inserting or reordering members changes every later numeric value.
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum EmploymentType
    {
		EmployedMinWage,
		EmployedOverMinWage,
		Unemployed,
		Student,
		Retired,
		EmployedElsewhereMinWage,
		EmployedElsewhereOverMinWage,
		FarmerCrus,
		FarmerPensioner,
		FarmerRetired,
		Pensioner,
		PensionerMinWage,
		PensionerOverMinWage,
		SelfEmployed,
		SelfEmployedPensioner,
		SelfEmployedRetired,
		RetiredMinWage,
		RetiredOverMinWage
    }
}
