/*
 * Education levels with implicit values, from Student (0) to OverElementary (3).
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum StudentGrade
    {
        Student, High, OverHigh, OverElementary
    }
}
