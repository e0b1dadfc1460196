// The namespace named by `using BELVANIA.Profile;` in the linked 007 ucReportParameterPanel.cs;
// the panel uses no type of it.
namespace BELVANIA.Profile
{
}
