/*
 * Data shapes for work orders: one flat record with identifiers, scheduling and cycle settings,
 * people, dates, cost totals and numbered text, number and date slots, plus two bodies listing
 * work order ids or template ids with statuses. The record has no behaviour, so no rule ties its
 * fields together; every value-type field starts at its default (0, false or DateTime.MinValue)
 * when a sender leaves it out. The list classes create their lists in the constructor, so the
 * lists are not null after construction.
 */
using System.Collections.Generic;

namespace CityWorksAPI.Models
{
    public class WorkOrder
    {
        /// <summary>
        /// The work order id is a string, unlike the integer id fields beside it, so it is matched
        /// and stored as text.
        /// </summary>
        public string WorkOrderId { get; set; }
        public int DomainId { get; set; }
        public int ProjectSid { get; set; }
        public string WOTemplateId { get; set; }
        public int WOCustFieldCatId { get; set; }
        public bool Unattached { get; set; }
        public string AssetGroup { get; set; }
        public string ApplyToEntity { get; set; }
        public string Supervisor { get; set; }
        public string RequestedBy { get; set; }
        public string Location { get; set; }
        public string AcctNum { get; set; }
        public int ContractorSid { get; set; }
        public bool UpdateMap { get; set; }
        public bool LegalBillable { get; set; }
        public bool ContrBillable { get; set; }
        /// <summary>
        /// CycleFrom, CycleType, CycleIntervalNum and CycleIntervalUnit are plain integers; nothing
        /// in this class limits their range or checks them against CreatedByCycle.
        /// </summary>
        public int CycleFrom { get; set; }
        public bool CreatedByCycle { get; set; }
        public string SourceWOId { get; set; }
        public string TransToWOId { get; set; }
        public string Description { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// Coordinates are doubles that default to zero, so an unsupplied coordinate reads the same
        /// as a real zero.
        /// </summary>
        public double WOXCoordinate { get; set; }
        public double WOYCoordinate { get; set; }
        public int NumDaysBefore { get; set; }
        public string WOAddress { get; set; }
        public string MapTemplateName { get; set; }
        public int WOMapScale { get; set; }
        public string WOCategory { get; set; }
        public string InitiatedBy { get; set; }
        /// <summary>
        /// Every DateTime here is non-nullable: an unset date reads as DateTime.MinValue rather
        /// than null, so readers should test for that value before treating it as a real date.
        /// </summary>
        public System.DateTime InitiateDate { get; set; }
        public int CycleType { get; set; }
        public int CycleIntervalNum { get; set; }
        public string SubmitTo { get; set; }
        public int CycleIntervalUnit { get; set; }
        public string WOClosedBy { get; set; }
        public System.DateTime DateWOClosed { get; set; }
        public string ProjectName { get; set; }
        public System.DateTime DateSubmitTo { get; set; }
        public string SubmitToOpenBy { get; set; }
        public System.DateTime DateSubmitToOpen { get; set; }
        public System.DateTime FromDate { get; set; }
        public System.DateTime ProjStartDate { get; set; }
        public string WorkCompletedBy { get; set; }
        public System.DateTime ProjFinishDate { get; set; }
        public System.DateTime DateToBePrinted { get; set; }
        /// <summary>
        /// Name kept as spelled; renaming it changes the property name that any name-based
        /// serializer or binder matches.
        /// </summary>
        public int WOOoutput { get; set; }
        public System.DateTime ActualStartDate { get; set; }
        public System.DateTime ActualFinishDate { get; set; }
        public string MapPage { get; set; }
        public string Shop { get; set; }
        /// <summary>
        /// Status text, the Cancel flag and IsClosed are stored separately; the class does not keep
        /// them consistent with one another.
        /// </summary>
        public string Status { get; set; }
        public bool Cancel { get; set; }
        public string CancelledBy { get; set; }
        public System.DateTime DateCancelled { get; set; }
        public System.DateTime ScheduleDate { get; set; }
        public string Category { get; set; }
        public string TileNo { get; set; }
        public System.DateTime DatePrinted { get; set; }
        public int Stage { get; set; }
        public int ExpenseType { get; set; }
        /// <summary>
        /// Cost totals are doubles, so sums of them can carry binary rounding error, e.g. 0.1 + 0.2
        /// is not exactly 0.3.
        /// </summary>
        public double WOCost { get; set; }
        public double WOLaborCost { get; set; }
        public double WOMatCost { get; set; }
        public double WOEquipCost { get; set; }
        public double WOPermitCost { get; set; }
        public string CancelReason { get; set; }
        /// <summary>
        /// Numbered text slots Text1 to Text10; Text11 to Text20 follow further down, after
        /// ActivityZone.
        /// </summary>
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        public string Text5 { get; set; }
        public string Text6 { get; set; }
        public string Text7 { get; set; }
        public string Text8 { get; set; }
        public string Text9 { get; set; }
        public string Text10 { get; set; }
        public double Num1 { get; set; }
        public double Num2 { get; set; }
        public double Num3 { get; set; }
        public double Num4 { get; set; }
        public double Num5 { get; set; }
        public System.DateTime Date1 { get; set; }
        public System.DateTime Date2 { get; set; }
        public System.DateTime Date3 { get; set; }
        public System.DateTime Date4 { get; set; }
        public System.DateTime Date5 { get; set; }
        public string District { get; set; }
        public string Resolution { get; set; }
        public int PrimaryContractId { get; set; }
        public string ContractorName { get; set; }
        public string ContractorWOId { get; set; }
        public string StreetName { get; set; }
        public double UnitsAccomplished { get; set; }
        public string UnitsAccompDesc { get; set; }
        public string LockedByDesktopUser { get; set; }
        public bool UnitsAccompDescLock { get; set; }
        public bool IsReactive { get; set; }
        public double Effort { get; set; }
        public bool IsClosed { get; set; }
        public string ActivityZone { get; set; }
        /// <summary>
        /// Second block of numbered text slots, continuing from Text10.
        /// </summary>
        public string Text11 { get; set; }
        public string Text12 { get; set; }
        public string Text13 { get; set; }
        public string Text14 { get; set; }
        public string Text15 { get; set; }
        public string Text16 { get; set; }
        public string Text17 { get; set; }
        public string Text18 { get; set; }
        public string Text19 { get; set; }
        public string Text20 { get; set; }
    }

    /// <summary>
    /// Body carrying work order ids as strings; the constructor creates an empty list so callers
    /// can add to it at once.
    /// </summary>
    public class WorkOrderIdList
    {
        public WorkOrderIdList()
        {
            WorkOrderIds = new List<string>();
        }

        public List<string> WorkOrderIds { get; set; }
    }

    /// <summary>
    /// Body pairing template ids with status values; both lists start empty, and the class does not
    /// tie an entry in one list to an entry in the other.
    /// </summary>
    public class WOTemplateIdList
    {
        public WOTemplateIdList()
        {
            WOTemplateIds = new List<string>();
            Status = new List<string>();
        }

        public List<string> WOTemplateIds { get; set; }
        public List<string> Status { get; set; }
    }
}
