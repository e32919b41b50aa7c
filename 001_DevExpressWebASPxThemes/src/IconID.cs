#pragma warning disable 1591

namespace DevExpress.Web.ASPxThemes {
	/// <summary>
	/// The class holds only public const string fields and no instance members. Code reads them
	/// through the type name, as in IconID.ActionsSave16x16devav, because C# does not allow a const
	/// to be reached through an instance. Each field is a compile-time constant, so it can be used
	/// in attribute arguments, switch case labels and other constant expressions. An assembly
	/// compiled against this class keeps the literal it saw at build time, so changing a value here
	/// reaches other assemblies only after they are rebuilt.
	/// </summary>
	public class IconID {
		/// <summary>
		/// First run: 16x16 values ending in the tag devav. The first word of the value is the
		/// category (actions, people, print, view, layout, priorities, opportunities, contacts,
		/// sales, other), and the second is the name. For example "actions_about_16x16devav" splits
		/// into "actions", "about" and "16x16devav". Fields are not grouped by category inside the
		/// run, so finding every key of one category means scanning the whole run.
		/// </summary>
		public const string ActionsAbout16x16devav = "actions_about_16x16devav";
		public const string ActionsAddcolumn16x16devav = "actions_addcolumn_16x16devav";
		/// <summary>
		/// An other_ key sits between actions_ keys. Position inside the run says nothing about
		/// category; only the first word of the value does.
		/// </summary>
		public const string OtherBrand16x16devav = "other_brand_16x16devav";
		public const string ActionsBuy16x16devav = "actions_buy_16x16devav";
		public const string ViewCard16x16devav = "view_card_16x16devav";
		public const string LayoutCarousel16x16devav = "layout_carousel_16x16devav";
		public const string ActionsChangeview16x16devav = "actions_changeview_16x16devav";
		/// <summary>
		/// Category and name here match ActionsClose16x16office2013, ActionsClose16x16 and
		/// ActionsClose16x16gray further down. Only the text after the size keeps the four values
		/// apart: "actions_close_16x16devav", "actions_close_16x16office2013",
		/// "actions_close_16x16" and "actions_close_16x16gray".
		/// </summary>
		public const string ActionsClose16x16devav = "actions_close_16x16devav";
		/// <summary>
		/// The print_ category also appears in later runs, for example
		/// print_preview_16x16office2013. The tag after the size, not the category, shows which run
		/// a value belongs to.
		/// </summary>
		public const string PrintContactdirectory16x16devav = "print_contactdirectory_16x16devav";
		public const string ActionsCostanalysis16x16devav = "actions_costanalysis_16x16devav";
		public const string PeopleCustomeremployees16x16devav = "people_customeremployees_16x16devav";
		public const string PeopleCustomerlocation16x16devav = "people_customerlocation_16x16devav";
		public const string ViewCustomers16x16devav = "view_customers_16x16devav";
		public const string PeopleCustomersales16x16devav = "people_customersales_16x16devav";
		public const string LayoutDatapanel16x16devav = "layout_datapanel_16x16devav";
		public const string ActionsDelete16x16devav = "actions_delete_16x16devav";
		public const string ActionsDocking16x16devav = "actions_docking_16x16devav";
		public const string PeopleDoctor16x16devav = "people_doctor_16x16devav";
		public const string ActionsDriving16x16devav = "actions_driving_16x16devav";
		public const string ActionsEdit16x16devav = "actions_edit_16x16devav";
		public const string PeopleEmployeeaward16x16devav = "people_employeeaward_16x16devav";
		public const string PrintEmployeedirectory16x16devav = "print_employeedirectory_16x16devav";
		public const string PeopleEmployeeexcellence16x16devav = "people_employeeexcellence_16x16devav";
		public const string PeopleEmployeenotice16x16devav = "people_employeenotice_16x16devav";
		public const string ViewEmployees16x16devav = "view_employees_16x16devav";
		public const string PeopleEmployeethank16x16devav = "people_employeethank_16x16devav";
		public const string PeopleEmployeewelcome16x16devav = "people_employeewelcome_16x16devav";
		public const string ActionsExpandcollapse16x16devav = "actions_expandcollapse_16x16devav";
		public const string ActionsExport16x16devav = "actions_export_16x16devav";
		public const string ActionsFilter16x16devav = "actions_filter_16x16devav";
		public const string ActionsFittopage16x16devav = "actions_fittopage_16x16devav";
		public const string LayoutFolderpanel16x16devav = "layout_folderpanel_16x16devav";
		public const string ActionsGettingstarted16x16devav = "actions_gettingstarted_16x16devav";
		public const string ActionsHideproduct16x16devav = "actions_hideproduct_16x16devav";
		public const string PrioritiesHighpriority16x16devav = "priorities_highpriority_16x16devav";
		public const string OpportunitiesHight16x16devav = "opportunities_hight_16x16devav";
		public const string LayoutList16x16devav = "layout_list_16x16devav";
		public const string OpportunitiesLow16x16devav = "opportunities_low_16x16devav";
		public const string PrioritiesLowpriority16x16devav = "priorities_lowpriority_16x16devav";
		public const string ContactsMail16x16devav = "contacts_mail_16x16devav";
		/// <summary>
		/// The digit belongs to the name, "mail2". In the field name it runs straight into the size
		/// (ContactsMail2 followed by 16x16devav gives ContactsMail216x16devav), so the field name
		/// alone does not show where the name ends. The value keeps the underscore in
		/// "contacts_mail2_16x16devav", which marks the boundary.
		/// </summary>
		public const string ContactsMail216x16devav = "contacts_mail2_16x16devav";
		public const string ContactsMail316x16devav = "contacts_mail3_16x16devav";
		public const string ActionsMailmerge16x16devav = "actions_mailmerge_16x16devav";
		public const string ActionsMapit16x16devav = "actions_mapit_16x16devav";
		public const string OpportunitiesMedium16x16devav = "opportunities_medium_16x16devav";
		public const string PrioritiesMediumpriority16x16devav = "priorities_mediumpriority_16x16devav";
		public const string ViewMeeting16x16devav = "view_meeting_16x16devav";
		public const string ContactsMessage16x16devav = "contacts_message_16x16devav";
		public const string PeopleMiss16x16devav = "people_miss_16x16devav";
		public const string ContactsMobilephone16x16devav = "contacts_mobilephone_16x16devav";
		public const string ContactsMobilephone216x16devav = "contacts_mobilephone2_16x16devav";
		public const string PeopleMr16x16devav = "people_mr_16x16devav";
		public const string PeopleMrs16x16devav = "people_mrs_16x16devav";
		public const string PeopleMs16x16devav = "people_ms_16x16devav";
		public const string ActionsNavigate16x16devav = "actions_navigate_16x16devav";
		public const string ActionsNewcustomers16x16devav = "actions_newcustomers_16x16devav";
		public const string ActionsNewdoc16x16devav = "actions_newdoc_16x16devav";
		public const string ActionsNewemployee16x16devav = "actions_newemployee_16x16devav";
		public const string ActionsNewgroup16x16devav = "actions_newgroup_16x16devav";
		public const string ActionsNewitem16x16devav = "actions_newitem_16x16devav";
		public const string ActionsNewopportunities16x16devav = "actions_newopportunities_16x16devav";
		public const string ActionsNewproducts16x16devav = "actions_newproducts_16x16devav";
		public const string ActionsNewsales16x16devav = "actions_newsales_16x16devav";
		public const string PrioritiesNormalpriority16x16devav = "priorities_normalpriority_16x16devav";
		public const string ActionsOpendoc16x16devav = "actions_opendoc_16x16devav";
		public const string ViewOpportunities16x16devav = "view_opportunities_16x16devav";
		public const string ActionsPagenext16x16devav = "actions_pagenext_16x16devav";
		public const string ActionsPageprev16x16devav = "actions_pageprev_16x16devav";
		public const string LayoutPages16x16devav = "layout_pages_16x16devav";
		public const string LayoutPanelbottom16x16devav = "layout_panelbottom_16x16devav";
		public const string LayoutPaneloff16x16devav = "layout_paneloff_16x16devav";
		public const string LayoutPanelright16x16devav = "layout_panelright_16x16devav";
		public const string PeoplePeople16x16devav = "people_people_16x16devav";
		public const string ContactsPhone16x16devav = "contacts_phone_16x16devav";
		public const string ContactsPhone216x16devav = "contacts_phone2_16x16devav";
		public const string ContactsPhone316x16devav = "contacts_phone3_16x16devav";
		public const string ActionsPrint16x16devav = "actions_print_16x16devav";
		public const string ActionsPrintduedate16x16devav = "actions_printduedate_16x16devav";
		public const string ActionsPrintpreview16x16devav = "actions_printpreview_16x16devav";
		public const string ActionsPrintquick16x16devav = "actions_printquick_16x16devav";
		public const string ActionsPrintsortasc16x16devav = "actions_printsortasc_16x16devav";
		public const string ActionsPrintsortdesc16x16devav = "actions_printsortdesc_16x16devav";
		public const string ActionsPrintstartdate16x16devav = "actions_printstartdate_16x16devav";
		public const string ActionsProductcomparisons16x16devav = "actions_productcomparisons_16x16devav";
		public const string PrintProductorderdetail16x16devav = "print_productorderdetail_16x16devav";
		public const string ViewProducts16x16devav = "view_products_16x16devav";
		public const string ActionsProductsalesreport16x16devav = "actions_productsalesreport_16x16devav";
		public const string ActionsProductshipments16x16devav = "actions_productshipments_16x16devav";
		public const string ActionsProducttopsalesperson16x16devav = "actions_producttopsalesperson_16x16devav";
		public const string PrintProfile16x16devav = "print_profile_16x16devav";
		public const string PrintProfilereport16x16devav = "print_profilereport_16x16devav";
		public const string ActionsRedo16x16devav = "actions_redo_16x16devav";
		public const string ActionsResetchanges16x16devav = "actions_resetchanges_16x16devav";
		public const string ActionsReverssort16x16devav = "actions_reverssort_16x16devav";
		public const string PrintSaledetalis16x16devav = "print_saledetalis_16x16devav";
		public const string ViewSales16x16devav = "view_sales_16x16devav";
		/// <summary>
		/// The doubled word in SalesSalesanalysis is the category "sales" followed by the name
		/// "salesanalysis", as the value "sales_salesanalysis_16x16devav" shows. Both are kept
		/// because the field name is the category and the name joined.
		/// </summary>
		public const string SalesSalesanalysis16x16devav = "sales_salesanalysis_16x16devav";
		public const string PrintSalesbystore16x16devav = "print_salesbystore_16x16devav";
		public const string SalesSalesinvoice16x16devav = "sales_salesinvoice_16x16devav";
		public const string PrintSalesinvoice16x16devav = "print_salesinvoice_16x16devav";
		public const string SalesSalesperiodlifetime16x16devav = "sales_salesperiodlifetime_16x16devav";
		public const string SalesSalesperiodmonth16x16devav = "sales_salesperiodmonth_16x16devav";
		public const string SalesSalesperiodyear16x16devav = "sales_salesperiodyear_16x16devav";
		public const string SalesSalesreport16x16devav = "sales_salesreport_16x16devav";
		public const string PrintSalesreport16x16devav = "print_salesreport_16x16devav";
		public const string SalesSalessummary16x16devav = "sales_salessummary_16x16devav";
		public const string PrintSalessummary16x16devav = "print_salessummary_16x16devav";
		public const string PrintSalessummary216x16devav = "print_salessummary2_16x16devav";
		public const string SalesSalesthankyou16x16devav = "sales_salesthankyou_16x16devav";
		public const string ActionsSave16x16devav = "actions_save_16x16devav";
		public const string ActionsSaveas16x16devav = "actions_saveas_16x16devav";
		public const string ActionsSaveclose16x16devav = "actions_saveclose_16x16devav";
		public const string ActionsSearch16x16devav = "actions_search_16x16devav";
		public const string ActionsShowproduct16x16devav = "actions_showproduct_16x16devav";
		public const string ContactsSkype16x16devav = "contacts_skype_16x16devav";
		public const string ContactsSkype216x16devav = "contacts_skype2_16x16devav";
		public const string ActionsSortbyinvoice16x16devav = "actions_sortbyinvoice_16x16devav";
		public const string ActionsSortbyorderdate16x16devav = "actions_sortbyorderdate_16x16devav";
		public const string PrintSpecificationsummary16x16devav = "print_specificationsummary_16x16devav";
		public const string PrintSummary16x16devav = "print_summary_16x16devav";
		public const string ActionsSupport16x16devav = "actions_support_16x16devav";
		public const string ActionsTask16x16devav = "actions_task_16x16devav";
		public const string PrintTasklist16x16devav = "print_tasklist_16x16devav";
		public const string ActionsUndo16x16devav = "actions_undo_16x16devav";
		public const string OpportunitiesUnlike16x16devav = "opportunities_unlike_16x16devav";
		public const string ContactsVideo16x16devav = "contacts_video_16x16devav";
		public const string ActionsViewreset16x16devav = "actions_viewreset_16x16devav";
		public const string ActionsViewsetting16x16devav = "actions_viewsetting_16x16devav";
		public const string PeopleWalking16x16devav = "people_walking_16x16devav";
		/// <summary>
		/// Second run: the devav tag at 32x32. It is not a one-for-one copy of the 16x16devav run.
		/// For example, people_customeremployees is only in the 16x16 run, and arrows_ keys such as
		/// arrows_forward are only here. Replacing 16x16 with 32x32 in a devav value can therefore
		/// give a string that no field holds.
		/// </summary>
		public const string OtherA32x32devav = "other_a_32x32devav";
		public const string ActionsAbout32x32devav = "actions_about_32x32devav";
		public const string OtherB32x32devav = "other_b_32x32devav";
		public const string ActionsBuy32x32devav = "actions_buy_32x32devav";
		public const string ViewCard32x32devav = "view_card_32x32devav";
		public const string LayoutCarousel32x32devav = "layout_carousel_32x32devav";
		public const string ActionsChangeview32x32devav = "actions_changeview_32x32devav";
		public const string ActionsClose32x32devav = "actions_close_32x32devav";
		public const string PrintContactdirectory32x32devav = "print_contactdirectory_32x32devav";
		public const string ActionsCostanalysis32x32devav = "actions_costanalysis_32x32devav";
		public const string ViewCustomers32x32devav = "view_customers_32x32devav";
		public const string LayoutDatapanel32x32devav = "layout_datapanel_32x32devav";
		public const string ActionsDelete32x32devav = "actions_delete_32x32devav";
		public const string ActionsDriving32x32devav = "actions_driving_32x32devav";
		public const string ActionsEdit32x32devav = "actions_edit_32x32devav";
		public const string PrintEmployeedirectory32x32devav = "print_employeedirectory_32x32devav";
		public const string ViewEmployees32x32devav = "view_employees_32x32devav";
		public const string ActionsExpandcollapse32x32devav = "actions_expandcollapse_32x32devav";
		public const string ActionsExport32x32devav = "actions_export_32x32devav";
		public const string ActionsFilter32x32devav = "actions_filter_32x32devav";
		public const string LayoutFolderpanel32x32devav = "layout_folderpanel_32x32devav";
		public const string ArrowsForward32x32devav = "arrows_forward_32x32devav";
		public const string ActionsGettingstarted32x32devav = "actions_gettingstarted_32x32devav";
		public const string ActionsHideproduct32x32devav = "actions_hideproduct_32x32devav";
		public const string OpportunitiesHight32x32devav = "opportunities_hight_32x32devav";
		public const string ArrowsLeft32x32devav = "arrows_left_32x32devav";
		public const string ArrowsLeft232x32devav = "arrows_left2_32x32devav";
		public const string LayoutList32x32devav = "layout_list_32x32devav";
		public const string OpportunitiesLow32x32devav = "opportunities_low_32x32devav";
		public const string ActionsMailmerge32x32devav = "actions_mailmerge_32x32devav";
		public const string ActionsMapit32x32devav = "actions_mapit_32x32devav";
		public const string OpportunitiesMedium32x32devav = "opportunities_medium_32x32devav";
		public const string ViewMeeting32x32devav = "view_meeting_32x32devav";
		public const string ActionsNavigate32x32devav = "actions_navigate_32x32devav";
		public const string ActionsNewcustomers32x32devav = "actions_newcustomers_32x32devav";
		public const string ActionsNewdoc32x32devav = "actions_newdoc_32x32devav";
		public const string ActionsNewemployee32x32devav = "actions_newemployee_32x32devav";
		public const string ActionsNewgroup32x32devav = "actions_newgroup_32x32devav";
		public const string ActionsNewitem32x32devav = "actions_newitem_32x32devav";
		public const string ActionsNewopportunities32x32devav = "actions_newopportunities_32x32devav";
		public const string ActionsNewproducts32x32devav = "actions_newproducts_32x32devav";
		public const string ActionsNewsales32x32devav = "actions_newsales_32x32devav";
		public const string ActionsOpendoc32x32devav = "actions_opendoc_32x32devav";
		public const string ViewOpportunities32x32devav = "view_opportunities_32x32devav";
		/// <summary>
		/// This 32x32devav run has print_orderdetail, while the 16x16devav run has
		/// print_productorderdetail. Neither run holds the other's name.
		/// </summary>
		public const string PrintOrderdetail32x32devav = "print_orderdetail_32x32devav";
		public const string LayoutPanelbottom32x32devav = "layout_panelbottom_32x32devav";
		public const string LayoutPaneloff32x32devav = "layout_paneloff_32x32devav";
		public const string LayoutPanelright32x32devav = "layout_panelright_32x32devav";
		public const string ActionsPrint32x32devav = "actions_print_32x32devav";
		public const string ActionsPrintduedate32x32devav = "actions_printduedate_32x32devav";
		/// <summary>
		/// print_excludeevaluations and print_includeevaluations (next line) are in the 32x32devav
		/// run only. The 16x16devav print keys go from printduedate straight to printpreview.
		/// </summary>
		public const string ActionsPrintexcludeevaluations32x32devav = "actions_printexcludeevaluations_32x32devav";
		public const string ActionsPrintincludeevaluations32x32devav = "actions_printincludeevaluations_32x32devav";
		public const string ActionsPrintpreview32x32devav = "actions_printpreview_32x32devav";
		public const string ActionsPrintquick32x32devav = "actions_printquick_32x32devav";
		public const string ActionsPrintsortasc32x32devav = "actions_printsortasc_32x32devav";
		public const string ActionsPrintsortdesc32x32devav = "actions_printsortdesc_32x32devav";
		public const string ActionsPrintstartdate32x32devav = "actions_printstartdate_32x32devav";
		public const string ViewProducts32x32devav = "view_products_32x32devav";
		public const string PrintProfile32x32devav = "print_profile_32x32devav";
		public const string ActionsRedo32x32devav = "actions_redo_32x32devav";
		public const string PrintReport32x32devav = "print_report_32x32devav";
		public const string ActionsResetchanges32x32devav = "actions_resetchanges_32x32devav";
		public const string ActionsReverssort32x32devav = "actions_reverssort_32x32devav";
		public const string ArrowsRight32x32devav = "arrows_right_32x32devav";
		public const string ArrowsRight232x32devav = "arrows_right2_32x32devav";
		public const string PrintSaledetalis32x32devav = "print_saledetalis_32x32devav";
		public const string ViewSales32x32devav = "view_sales_32x32devav";
		public const string SalesSalesanalysis32x32devav = "sales_salesanalysis_32x32devav";
		public const string SalesSalesperiodlifetime32x32devav = "sales_salesperiodlifetime_32x32devav";
		public const string SalesSalesperiodmonth32x32devav = "sales_salesperiodmonth_32x32devav";
		public const string SalesSalesperiodyear32x32devav = "sales_salesperiodyear_32x32devav";
		public const string PrintSalessummary32x32devav = "print_salessummary_32x32devav";
		public const string PrintSalessummary232x32devav = "print_salessummary2_32x32devav";
		public const string ActionsSave32x32devav = "actions_save_32x32devav";
		public const string ActionsSaveas32x32devav = "actions_saveas_32x32devav";
		public const string ActionsSaveclose32x32devav = "actions_saveclose_32x32devav";
		public const string ActionsShowproduct32x32devav = "actions_showproduct_32x32devav";
		public const string ActionsSortbyinvoice32x32devav = "actions_sortbyinvoice_32x32devav";
		public const string ActionsSortbyorderdate32x32devav = "actions_sortbyorderdate_32x32devav";
		public const string PrintSpecificationsummary32x32devav = "print_specificationsummary_32x32devav";
		public const string PrintSummary32x32devav = "print_summary_32x32devav";
		public const string ActionsSupport32x32devav = "actions_support_32x32devav";
		public const string ActionsTask32x32devav = "actions_task_32x32devav";
		public const string PrintTasklist32x32devav = "print_tasklist_32x32devav";
		public const string ActionsUndo32x32devav = "actions_undo_32x32devav";
		public const string OpportunitiesUnlike32x32devav = "opportunities_unlike_32x32devav";
		public const string ArrowsUturnleft32x32devav = "arrows_uturnleft_32x32devav";
		public const string ArrowsUturnright32x32devav = "arrows_uturnright_32x32devav";
		public const string ActionsViewreset32x32devav = "actions_viewreset_32x32devav";
		public const string ActionsViewsetting32x32devav = "actions_viewsetting_32x32devav";
		public const string PeopleWalking32x32devav = "people_walking_32x32devav";
		/// <summary>
		/// Third run: 16x16 values tagged office2013. It uses categories not seen in the devav
		/// runs, such as reports, data, format, alignment, chart, export, filter, find, gauges,
		/// grid, mail, navigation, scheduling, setup, support, tasks and zoom. Many of its names
		/// appear again in the untagged 16x16 run with the tag removed.
		/// </summary>
		public const string ActionsAdd16x16office2013 = "actions_add_16x16office2013";
		public const string ActionsAddfile16x16office2013 = "actions_addfile_16x16office2013";
		public const string ReportsAddfooter16x16office2013 = "reports_addfooter_16x16office2013";
		public const string ReportsAddgroupfooter16x16office2013 = "reports_addgroupfooter_16x16office2013";
		public const string ReportsAddgroupheader16x16office2013 = "reports_addgroupheader_16x16office2013";
		public const string ReportsAddheader16x16office2013 = "reports_addheader_16x16office2013";
		public const string ActionsAdditem16x16office2013 = "actions_additem_16x16office2013";
		public const string DataAddnewdatasource16x16office2013 = "data_addnewdatasource_16x16office2013";
		public const string FormatAligncenter16x16office2013 = "format_aligncenter_16x16office2013";
		/// <summary>
		/// Numbered variants sit next to their base names. The digit is part of the name, so
		/// "alignment_alignhorizontalbottom2_16x16office2013" is a separate key from
		/// "alignment_alignhorizontalbottom_16x16office2013", not a size or an index.
		/// </summary>
		public const string AlignmentAlignhorizontalbottom16x16office2013 = "alignment_alignhorizontalbottom_16x16office2013";
		public const string AlignmentAlignhorizontalbottom216x16office2013 = "alignment_alignhorizontalbottom2_16x16office2013";
		public const string AlignmentAlignhorizontalcenter16x16office2013 = "alignment_alignhorizontalcenter_16x16office2013";
		public const string AlignmentAlignhorizontalcenter216x16office2013 = "alignment_alignhorizontalcenter2_16x16office2013";
		public const string AlignmentAlignhorizontaltop16x16office2013 = "alignment_alignhorizontaltop_16x16office2013";
		public const string AlignmentAlignhorizontaltop216x16office2013 = "alignment_alignhorizontaltop2_16x16office2013";
		public const string FormatAlignjustify16x16office2013 = "format_alignjustify_16x16office2013";
		public const string FormatAlignleft16x16office2013 = "format_alignleft_16x16office2013";
		public const string FormatAlignright16x16office2013 = "format_alignright_16x16office2013";
		public const string AlignmentAlignverticalcenter16x16office2013 = "alignment_alignverticalcenter_16x16office2013";
		public const string AlignmentAlignverticalcenter216x16office2013 = "alignment_alignverticalcenter2_16x16office2013";
		public const string AlignmentAlignverticalleft16x16office2013 = "alignment_alignverticalleft_16x16office2013";
		public const string AlignmentAlignverticalleft216x16office2013 = "alignment_alignverticalleft2_16x16office2013";
		public const string AlignmentAlignverticalright16x16office2013 = "alignment_alignverticalright_16x16office2013";
		public const string AlignmentAlignverticalright216x16office2013 = "alignment_alignverticalright2_16x16office2013";
		public const string MailAnnouncement16x16office2013 = "mail_announcement_16x16office2013";
		public const string ActionsApply16x16office2013 = "actions_apply_16x16office2013";
		public const string ChartArea16x16office2013 = "chart_area_16x16office2013";
		public const string SupportArticle16x16office2013 = "support_article_16x16office2013";
		public const string PeopleAssignto16x16office2013 = "people_assignto_16x16office2013";
		public const string PeopleAssigntome16x16office2013 = "people_assigntome_16x16office2013";
		public const string MailAttachment16x16office2013 = "mail_attachment_16x16office2013";
		public const string NavigationBackward16x16office2013 = "navigation_backward_16x16office2013";
		public const string ChartBar16x16office2013 = "chart_bar_16x16office2013";
		public const string ContentBarcode16x16office2013 = "content_barcode_16x16office2013";
		public const string ArrangeBehindtext16x16office2013 = "arrange_behindtext_16x16office2013";
		public const string FormatBold16x16office2013 = "format_bold_16x16office2013";
		public const string SupportBreakingchange16x16office2013 = "support_breakingchange_16x16office2013";
		public const string ArrangeBringforward16x16office2013 = "arrange_bringforward_16x16office2013";
		public const string ArrangeBringtofront16x16office2013 = "arrange_bringtofront_16x16office2013";
		public const string ArrangeBringtofrontoftext16x16office2013 = "arrange_bringtofrontoftext_16x16office2013";
		public const string ChartBubble16x16office2013 = "chart_bubble_16x16office2013";
		public const string ProgrammingBugreport16x16office2013 = "programming_bugreport_16x16office2013";
		public const string ProgrammingBuild16x16office2013 = "programming_build_16x16office2013";
		public const string SchedulingCalendar16x16office2013 = "scheduling_calendar_16x16office2013";
		public const string ActionsCancel16x16office2013 = "actions_cancel_16x16office2013";
		public const string GridCards16x16office2013 = "grid_cards_16x16office2013";
		public const string SchedulingCellsautoheight16x16office2013 = "scheduling_cellsautoheight_16x16office2013";
		public const string FormatChangefontstyle16x16office2013 = "format_changefontstyle_16x16office2013";
		public const string ChartChart16x16office2013 = "chart_chart_16x16office2013";
		public const string ChartChartsrotate16x16office2013 = "chart_chartsrotate_16x16office2013";
		public const string ChartChartsshowlegend16x16office2013 = "chart_chartsshowlegend_16x16office2013";
		public const string ChartChartyaxissettings16x16office2013 = "chart_chartyaxissettings_16x16office2013";
		public const string ContentCheckbox16x16office2013 = "content_checkbox_16x16office2013";
		public const string ActionsClear16x16office2013 = "actions_clear_16x16office2013";
		public const string FilterClearfilter16x16office2013 = "filter_clearfilter_16x16office2013";
		public const string ActionsClearformatting16x16office2013 = "actions_clearformatting_16x16office2013";
		public const string ActionsClip16x16office2013 = "actions_clip_16x16office2013";
		/// <summary>
		/// Same category and name as ActionsClose16x16devav. The two keys differ only in the tag
		/// after the size.
		/// </summary>
		public const string ActionsClose16x16office2013 = "actions_close_16x16office2013";
		public const string MiscellaneousColors16x16office2013 = "miscellaneous_colors_16x16office2013";
		public const string FormatColumns16x16office2013 = "format_columns_16x16office2013";
		public const string MiscellaneousComment16x16office2013 = "miscellaneous_comment_16x16office2013";
		public const string MailContact16x16office2013 = "mail_contact_16x16office2013";
		public const string MiscellaneousContent16x16office2013 = "miscellaneous_content_16x16office2013";
		public const string AlignmentContentarrangeincolums16x16office2013 = "alignment_contentarrangeincolums_16x16office2013";
		public const string AlignmentContentarrangeinrows16x16office2013 = "alignment_contentarrangeinrows_16x16office2013";
		public const string AlignmentContentautoarrange16x16office2013 = "alignment_contentautoarrange_16x16office2013";
		public const string ActionsConvert16x16office2013 = "actions_convert_16x16office2013";
		public const string ReportsConverttoparagraphs16x16office2013 = "reports_converttoparagraphs_16x16office2013";
		public const string EditCopy16x16office2013 = "edit_copy_16x16office2013";
		public const string MiscellaneousCountry16x16office2013 = "miscellaneous_country_16x16office2013";
		public const string FilterCrossdatasourcefiltering16x16office2013 = "filter_crossdatasourcefiltering_16x16office2013";
		public const string ProgrammingCsharp16x16office2013 = "programming_csharp_16x16office2013";
		public const string MiscellaneousCurrency16x16office2013 = "miscellaneous_currency_16x16office2013";
		public const string PeopleCustomer16x16office2013 = "people_customer_16x16office2013";
		public const string EditCustomization16x16office2013 = "edit_customization_16x16office2013";
		public const string GridCustomizegrid16x16office2013 = "grid_customizegrid_16x16office2013";
		public const string EditCut16x16office2013 = "edit_cut_16x16office2013";
		public const string DataDatabase16x16office2013 = "data_database_16x16office2013";
		public const string SchedulingDayview16x16office2013 = "scheduling_dayview_16x16office2013";
		/// <summary>
		/// actions_delete and edit_delete (next line) share the name "delete" in the same run. The
		/// category is the only thing that tells them apart, so a lookup that ignores the category
		/// would match both.
		/// </summary>
		public const string ActionsDelete16x16office2013 = "actions_delete_16x16office2013";
		public const string EditDelete16x16office2013 = "edit_delete_16x16office2013";
		public const string DataDeletedatasource16x16office2013 = "data_deletedatasource_16x16office2013";
		public const string ReportsDeletefooter16x16office2013 = "reports_deletefooter_16x16office2013";
		public const string ReportsDeletegroupfooter16x16office2013 = "reports_deletegroupfooter_16x16office2013";
		public const string ReportsDeletegroupheader16x16office2013 = "reports_deletegroupheader_16x16office2013";
		public const string ReportsDeleteheader16x16office2013 = "reports_deleteheader_16x16office2013";
		public const string ActionsDeletelist16x16office2013 = "actions_deletelist_16x16office2013";
		public const string ActionsDeletelist216x16office2013 = "actions_deletelist2_16x16office2013";
		public const string MiscellaneousDesign16x16office2013 = "miscellaneous_design_16x16office2013";
		public const string NavigationDocumentmap16x16office2013 = "navigation_documentmap_16x16office2013";
		public const string ArrowsDoublefirst16x16office2013 = "arrows_doublefirst_16x16office2013";
		public const string ArrowsDoublelast16x16office2013 = "arrows_doublelast_16x16office2013";
		public const string ArrowsDoublenext16x16office2013 = "arrows_doublenext_16x16office2013";
		public const string ArrowsDoubleprev16x16office2013 = "arrows_doubleprev_16x16office2013";
		public const string ActionsDownload16x16office2013 = "actions_download_16x16office2013";
		public const string ChartDrilldown16x16office2013 = "chart_drilldown_16x16office2013";
		/// <summary>
		/// This value has three words before the size: "chart", "drilldownonarguments" and "chart".
		/// The field name capitalizes each word, so the second Chart in
		/// ChartDrilldownonargumentsChart is part of the key, not a repeat of the category. The pie
		/// variant on the next line differs only in that last word.
		/// </summary>
		public const string ChartDrilldownonargumentsChart16x16office2013 = "chart_drilldownonarguments_chart_16x16office2013";
		public const string ChartDrilldownonargumentsPie16x16office2013 = "chart_drilldownonarguments_pie_16x16office2013";
		public const string ChartDrilldownonseriesChart16x16office2013 = "chart_drilldownonseries_chart_16x16office2013";
		public const string ChartDrilldownonseriesPie16x16office2013 = "chart_drilldownonseries_pie_16x16office2013";
		/// <summary>
		/// EditEdit is the category "edit" followed by the name "edit", as in
		/// "edit_edit_16x16office2013". FindFind and ZoomZoom further down are built the same way.
		/// </summary>
		public const string EditEdit16x16office2013 = "edit_edit_16x16office2013";
		public const string MailEditcontact16x16office2013 = "mail_editcontact_16x16office2013";
		public const string DataEditdatasource16x16office2013 = "data_editdatasource_16x16office2013";
		public const string MailEditfeed16x16office2013 = "mail_editfeed_16x16office2013";
		public const string ReportsEditpagehf16x16office2013 = "reports_editpagehf_16x16office2013";
		public const string TasksEdittask16x16office2013 = "tasks_edittask_16x16office2013";
		public const string ArrangeEditwrappoints16x16office2013 = "arrange_editwrappoints_16x16office2013";
		public const string MailEmailtemplate16x16office2013 = "mail_emailtemplate_16x16office2013";
		public const string PeopleEmployee16x16office2013 = "people_employee_16x16office2013";
		public const string ReportsEmptyparagraphseparator16x16office2013 = "reports_emptyparagraphseparator_16x16office2013";
		public const string ReportsEmptytablerowseparator16x16office2013 = "reports_emptytablerowseparator_16x16office2013";
		public const string SupportExample16x16office2013 = "support_example_16x16office2013";
		/// <summary>
		/// The export_exportto keys that follow name a file format in the last letters of the name
		/// (csv, doc, docx, epub, html, img, mht, odt, pdf, rtf, txt, xls, xlsx, xml, xps). The
		/// same list comes back in the later runs. The gray runs start at export_exportfile and
		/// have no export_export key.
		/// </summary>
		public const string ExportExport16x16office2013 = "export_export_16x16office2013";
		public const string ExportExportfile16x16office2013 = "export_exportfile_16x16office2013";
		public const string ExportExporttocsv16x16office2013 = "export_exporttocsv_16x16office2013";
		public const string ExportExporttodoc16x16office2013 = "export_exporttodoc_16x16office2013";
		public const string ExportExporttodocx16x16office2013 = "export_exporttodocx_16x16office2013";
		public const string ExportExporttoepub16x16office2013 = "export_exporttoepub_16x16office2013";
		public const string ExportExporttohtml16x16office2013 = "export_exporttohtml_16x16office2013";
		public const string ExportExporttoimg16x16office2013 = "export_exporttoimg_16x16office2013";
		public const string ExportExporttomht16x16office2013 = "export_exporttomht_16x16office2013";
		public const string ExportExporttoodt16x16office2013 = "export_exporttoodt_16x16office2013";
		public const string ExportExporttopdf16x16office2013 = "export_exporttopdf_16x16office2013";
		public const string ExportExporttortf16x16office2013 = "export_exporttortf_16x16office2013";
		public const string ExportExporttotxt16x16office2013 = "export_exporttotxt_16x16office2013";
		public const string ExportExporttoxls16x16office2013 = "export_exporttoxls_16x16office2013";
		public const string ExportExporttoxlsx16x16office2013 = "export_exporttoxlsx_16x16office2013";
		public const string ExportExporttoxml16x16office2013 = "export_exporttoxml_16x16office2013";
		public const string ExportExporttoxps16x16office2013 = "export_exporttoxps_16x16office2013";
		public const string SupportFeature16x16office2013 = "support_feature_16x16office2013";
		public const string MailFeeds16x16office2013 = "mail_feeds_16x16office2013";
		public const string FormatFillbackground16x16office2013 = "format_fillbackground_16x16office2013";
		public const string FilterFilter16x16office2013 = "filter_filter_16x16office2013";
		/// <summary>
		/// The filter_filterbyargument and filter_filterbyseries keys carry chart or pie as a third
		/// word, in the same way as the chart_drilldownon keys above.
		/// </summary>
		public const string FilterFilterbyargumentChart16x16office2013 = "filter_filterbyargument_chart_16x16office2013";
		public const string FilterFilterbyargumentPie16x16office2013 = "filter_filterbyargument_pie_16x16office2013";
		public const string FilterFilterbyseriesChart16x16office2013 = "filter_filterbyseries_chart_16x16office2013";
		public const string FilterFilterbyseriesPie16x16office2013 = "filter_filterbyseries_pie_16x16office2013";
		public const string FindFind16x16office2013 = "find_find_16x16office2013";
		public const string FindFindbyid16x16office2013 = "find_findbyid_16x16office2013";
		public const string FindFindcustomers16x16office2013 = "find_findcustomers_16x16office2013";
		public const string ArrowsFirst16x16office2013 = "arrows_first_16x16office2013";
		public const string FormatFontsize16x16office2013 = "format_fontsize_16x16office2013";
		public const string FormatFontsizedecrease16x16office2013 = "format_fontsizedecrease_16x16office2013";
		public const string FormatFontsizeincrease16x16office2013 = "format_fontsizeincrease_16x16office2013";
		public const string ProgrammingForcetesting16x16office2013 = "programming_forcetesting_16x16office2013";
		public const string NavigationForward16x16office2013 = "navigation_forward_16x16office2013";
		public const string ChartFullstackedarea16x16office2013 = "chart_fullstackedarea_16x16office2013";
		public const string ChartFullstackedbar16x16office2013 = "chart_fullstackedbar_16x16office2013";
		public const string ChartFullstackedline16x16office2013 = "chart_fullstackedline_16x16office2013";
		public const string ChartFullstackedsplinearea16x16office2013 = "chart_fullstackedsplinearea_16x16office2013";
		public const string GaugesGaugestylefullcircular16x16office2013 = "gauges_gaugestylefullcircular_16x16office2013";
		public const string GaugesGaugestylehalfcircular16x16office2013 = "gauges_gaugestylehalfcircular_16x16office2013";
		public const string GaugesGaugestyleleftquartercircular16x16office2013 = "gauges_gaugestyleleftquartercircular_16x16office2013";
		public const string GaugesGaugestylelinearhorizontal16x16office2013 = "gauges_gaugestylelinearhorizontal_16x16office2013";
		public const string GaugesGaugestylelinearvertical16x16office2013 = "gauges_gaugestylelinearvertical_16x16office2013";
		public const string GaugesGaugestylerightquartercircular16x16office2013 = "gauges_gaugestylerightquartercircular_16x16office2013";
		public const string GaugesGaugestylethreeforthcircular16x16office2013 = "gauges_gaugestylethreeforthcircular_16x16office2013";
		public const string GridGrid16x16office2013 = "grid_grid_16x16office2013";
		public const string ActionsGroup16x16office2013 = "actions_group_16x16office2013";
		public const string ReportsGroupfieldcollection16x16office2013 = "reports_groupfieldcollection_16x16office2013";
		public const string ReportsGroupfooter16x16office2013 = "reports_groupfooter_16x16office2013";
		public const string ReportsGroupheader16x16office2013 = "reports_groupheader_16x16office2013";
		public const string FormatHiddentext16x16office2013 = "format_hiddentext_16x16office2013";
		public const string ActionsHide16x16office2013 = "actions_hide_16x16office2013";
		public const string MiscellaneousHighlightactiveelements16x16office2013 = "miscellaneous_highlightactiveelements_16x16office2013";
		public const string FormatHighlightfield16x16office2013 = "format_highlightfield_16x16office2013";
		public const string ChartHighlowclose16x16office2013 = "chart_highlowclose_16x16office2013";
		public const string HistoryHistoryitem16x16office2013 = "history_historyitem_16x16office2013";
		public const string NavigationHome16x16office2013 = "navigation_home_16x16office2013";
		public const string ProgrammingIde16x16office2013 = "programming_ide_16x16office2013";
		public const string FilterIgnoremasterfilter16x16office2013 = "filter_ignoremasterfilter_16x16office2013";
		public const string ContentImage16x16office2013 = "content_image_16x16office2013";
		public const string ActionsImportimage16x16office2013 = "actions_importimage_16x16office2013";
		public const string FormatIndentdecrease16x16office2013 = "format_indentdecrease_16x16office2013";
		public const string FormatIndentincrease16x16office2013 = "format_indentincrease_16x16office2013";
		public const string SupportIndex16x16office2013 = "support_index_16x16office2013";
		public const string SupportInfo16x16office2013 = "support_info_16x16office2013";
		public const string ArrangeInfrontoftext16x16office2013 = "arrange_infrontoftext_16x16office2013";
		public const string ArrangeInlinewithtext16x16office2013 = "arrange_inlinewithtext_16x16office2013";
		public const string ActionsInsert16x16office2013 = "actions_insert_16x16office2013";
		public const string ReportsInsertfooter16x16office2013 = "reports_insertfooter_16x16office2013";
		public const string ReportsInsertheader16x16office2013 = "reports_insertheader_16x16office2013";
		public const string PagesInsertpagebreak16x16office2013 = "pages_insertpagebreak_16x16office2013";
		public const string FilterInsertrangefilter16x16office2013 = "filter_insertrangefilter_16x16office2013";
		public const string SupportIssue16x16office2013 = "support_issue_16x16office2013";
		public const string FormatItalic16x16office2013 = "format_italic_16x16office2013";
		public const string SupportKnowledgebasearticle16x16office2013 = "support_knowledgebasearticle_16x16office2013";
		public const string ChartKpi16x16office2013 = "chart_kpi_16x16office2013";
		public const string MiscellaneousLanguage16x16office2013 = "miscellaneous_language_16x16office2013";
		public const string ArrowsLast16x16office2013 = "arrows_last_16x16office2013";
		public const string ChartLine16x16office2013 = "chart_line_16x16office2013";
		public const string FormatListbullets16x16office2013 = "format_listbullets_16x16office2013";
		public const string FormatListmultilevel16x16office2013 = "format_listmultilevel_16x16office2013";
		public const string FormatListnumbers16x16office2013 = "format_listnumbers_16x16office2013";
		public const string ActionsLoadfrom16x16office2013 = "actions_loadfrom_16x16office2013";
		public const string SetupLoadpagesetup16x16office2013 = "setup_loadpagesetup_16x16office2013";
		public const string MailMail16x16office2013 = "mail_mail_16x16office2013";
		public const string FilterMasterfilter16x16office2013 = "filter_masterfilter_16x16office2013";
		public const string ActionsMerge16x16office2013 = "actions_merge_16x16office2013";
		public const string SchedulingMonthview16x16office2013 = "scheduling_monthview_16x16office2013";
		public const string ArrangeMorelayoutoptions16x16office2013 = "arrange_morelayoutoptions_16x16office2013";
		public const string ArrowsMovedown16x16office2013 = "arrows_movedown_16x16office2013";
		public const string ArrowsMoveup16x16office2013 = "arrows_moveup_16x16office2013";
		public const string PagesMultiplepages16x16office2013 = "pages_multiplepages_16x16office2013";
		public const string NavigationNavigationbar16x16office2013 = "navigation_navigationbar_16x16office2013";
		public const string ActionsNew16x16office2013 = "actions_new_16x16office2013";
		public const string MailNewcontact16x16office2013 = "mail_newcontact_16x16office2013";
		public const string MailNewfeed16x16office2013 = "mail_newfeed_16x16office2013";
		public const string MailNewmail16x16office2013 = "mail_newmail_16x16office2013";
		public const string TasksNewtask16x16office2013 = "tasks_newtask_16x16office2013";
		/// <summary>
		/// navigation_next and arrows_next (next line) are separate keys with the same name in one
		/// run. The 32x32office2013 run lists this pair in the opposite order. That has no effect,
		/// because fields are read by name and their place in the class does not change their
		/// values.
		/// </summary>
		public const string NavigationNext16x16office2013 = "navigation_next_16x16office2013";
		public const string ArrowsNext16x16office2013 = "arrows_next_16x16office2013";
		public const string ReportsNone16x16office2013 = "reports_none_16x16office2013";
		public const string ContentNotes16x16office2013 = "content_notes_16x16office2013";
		public const string ActionsOpen16x16office2013 = "actions_open_16x16office2013";
		public const string ChartOpenhighlowclosecandlestick16x16office2013 = "chart_openhighlowclosecandlestick_16x16office2013";
		public const string ChartOpenhighlowclosestock16x16office2013 = "chart_openhighlowclosestock_16x16office2013";
		public const string ProgrammingOperatingsyste16x16office2013 = "programming_operatingsyste_16x16office2013";
		public const string SupportPackageproduct16x16office2013 = "support_packageproduct_16x16office2013";
		public const string PagesPagemargins16x16office2013 = "pages_pagemargins_16x16office2013";
		/// <summary>
		/// The 16x16office2013 run has only the general pages_pageorientation key. The landscape
		/// and portrait keys exist only at 32x32.
		/// </summary>
		public const string PagesPageorientation16x16office2013 = "pages_pageorientation_16x16office2013";
		public const string SetupPagesetup16x16office2013 = "setup_pagesetup_16x16office2013";
		public const string MiscellaneousPalette16x16office2013 = "miscellaneous_palette_16x16office2013";
		public const string PagesPapersize16x16office2013 = "pages_papersize_16x16office2013";
		public const string ReportsParameters16x16office2013 = "reports_parameters_16x16office2013";
		public const string EditPaste16x16office2013 = "edit_paste_16x16office2013";
		public const string FormatPictureshapefillcolor16x16office2013 = "format_pictureshapefillcolor_16x16office2013";
		public const string FormatPictureshapeoutlinecolor16x16office2013 = "format_pictureshapeoutlinecolor_16x16office2013";
		public const string ChartPie16x16office2013 = "chart_pie_16x16office2013";
		public const string ChartPielabelsdatalabels16x16office2013 = "chart_pielabelsdatalabels_16x16office2013";
		public const string ChartPielabelstooltips16x16office2013 = "chart_pielabelstooltips_16x16office2013";
		public const string ChartPiestyledonut16x16office2013 = "chart_piestyledonut_16x16office2013";
		public const string ChartPiestylepie16x16office2013 = "chart_piestylepie_16x16office2013";
		public const string GridPivot16x16office2013 = "grid_pivot_16x16office2013";
		public const string ChartPoint16x16office2013 = "chart_point_16x16office2013";
		public const string ArrowsPrev16x16office2013 = "arrows_prev_16x16office2013";
		public const string PrintPreview16x16office2013 = "print_preview_16x16office2013";
		public const string ChartPreviewchart16x16office2013 = "chart_previewchart_16x16office2013";
		public const string NavigationPrevious16x16office2013 = "navigation_previous_16x16office2013";
		public const string PrintPrint16x16office2013 = "print_print_16x16office2013";
		public const string PrintPrintdialog16x16office2013 = "print_printdialog_16x16office2013";
		public const string PrintPrintviapdf16x16office2013 = "print_printviapdf_16x16office2013";
		public const string SupportProduct16x16office2013 = "support_product_16x16office2013";
		public const string ProgrammingProgramminglanguage16x16office2013 = "programming_programminglanguage_16x16office2013";
		public const string ProgrammingProject16x16office2013 = "programming_project_16x16office2013";
		public const string ProgrammingProjectdirectory16x16office2013 = "programming_projectdirectory_16x16office2013";
		public const string ProgrammingProjectfile16x16office2013 = "programming_projectfile_16x16office2013";
		public const string SetupProperties16x16office2013 = "setup_properties_16x16office2013";
		public const string PeoplePublicfix16x16office2013 = "people_publicfix_16x16office2013";
		public const string MiscellaneousPublish16x16office2013 = "miscellaneous_publish_16x16office2013";
		public const string SupportQuestion16x16office2013 = "support_question_16x16office2013";
		public const string ChartRangearea16x16office2013 = "chart_rangearea_16x16office2013";
		public const string ChartRangebar16x16office2013 = "chart_rangebar_16x16office2013";
		public const string SchedulingRecurrence16x16office2013 = "scheduling_recurrence_16x16office2013";
		public const string HistoryRedo16x16office2013 = "history_redo_16x16office2013";
		public const string ActionsRefresh16x16office2013 = "actions_refresh_16x16office2013";
		public const string ActionsRefresh216x16office2013 = "actions_refresh2_16x16office2013";
		public const string EditRemove16x16office2013 = "edit_remove_16x16office2013";
		public const string ActionsRemoveitem16x16office2013 = "actions_removeitem_16x16office2013";
		public const string FormatReplace16x16office2013 = "format_replace_16x16office2013";
		public const string ReportsReport16x16office2013 = "reports_report_16x16office2013";
		public const string ActionsReset16x16office2013 = "actions_reset_16x16office2013";
		public const string PeopleRole16x16office2013 = "people_role_16x16office2013";
		public const string SaveSave16x16office2013 = "save_save_16x16office2013";
		public const string SaveSaveall16x16office2013 = "save_saveall_16x16office2013";
		public const string SaveSaveandclose16x16office2013 = "save_saveandclose_16x16office2013";
		public const string SaveSaveandnew16x16office2013 = "save_saveandnew_16x16office2013";
		public const string SaveSaveas16x16office2013 = "save_saveas_16x16office2013";
		public const string SaveSavedialog16x16office2013 = "save_savedialog_16x16office2013";
		public const string SetupSavepagesetup16x16office2013 = "setup_savepagesetup_16x16office2013";
		public const string SaveSaveto16x16office2013 = "save_saveto_16x16office2013";
		public const string ProgrammingScripts16x16office2013 = "programming_scripts_16x16office2013";
		public const string ActionsSelect16x16office2013 = "actions_select_16x16office2013";
		public const string ActionsSelectall16x16office2013 = "actions_selectall_16x16office2013";
		public const string MailSend16x16office2013 = "mail_send_16x16office2013";
		public const string ArrangeSendbackward16x16office2013 = "arrange_sendbackward_16x16office2013";
		public const string ArrangeSendbehindtext16x16office2013 = "arrange_sendbehindtext_16x16office2013";
		public const string MailSendcsv16x16office2013 = "mail_sendcsv_16x16office2013";
		public const string MailSendimg16x16office2013 = "mail_sendimg_16x16office2013";
		public const string MailSendmht16x16office2013 = "mail_sendmht_16x16office2013";
		public const string MailSendpdf16x16office2013 = "mail_sendpdf_16x16office2013";
		public const string MailSendrtf16x16office2013 = "mail_sendrtf_16x16office2013";
		public const string ArrangeSendtoback16x16office2013 = "arrange_sendtoback_16x16office2013";
		public const string MailSendtxt16x16office2013 = "mail_sendtxt_16x16office2013";
		public const string MailSendxls16x16office2013 = "mail_sendxls_16x16office2013";
		public const string MailSendxlsx16x16office2013 = "mail_sendxlsx_16x16office2013";
		public const string ReportsSeparator16x16office2013 = "reports_separator_16x16office2013";
		public const string ActionsShow16x16office2013 = "actions_show_16x16office2013";
		public const string FormatShowhidden16x16office2013 = "format_showhidden_16x16office2013";
		public const string ProgrammingShowtestreport16x16office2013 = "programming_showtestreport_16x16office2013";
		public const string SchedulingShowworktimeonly16x16office2013 = "scheduling_showworktimeonly_16x16office2013";
		public const string ChartSidebysiderangebar16x16office2013 = "chart_sidebysiderangebar_16x16office2013";
		public const string SchedulingSnaptocells16x16office2013 = "scheduling_snaptocells_16x16office2013";
		public const string ProgrammingSolution16x16office2013 = "programming_solution_16x16office2013";
		public const string DataSortasc16x16office2013 = "data_sortasc_16x16office2013";
		public const string DataSortdesc16x16office2013 = "data_sortdesc_16x16office2013";
		public const string FormatSpellcheckasyoutype16x16office2013 = "format_spellcheckasyoutype_16x16office2013";
		public const string ChartSpline16x16office2013 = "chart_spline_16x16office2013";
		public const string ChartSplinearea16x16office2013 = "chart_splinearea_16x16office2013";
		public const string SchedulingSplitappointment16x16office2013 = "scheduling_splitappointment_16x16office2013";
		public const string ArrangeSqare16x16office2013 = "arrange_sqare_16x16office2013";
		public const string ActionsSqueeze16x16office2013 = "actions_squeeze_16x16office2013";
		public const string ChartStackedarea16x16office2013 = "chart_stackedarea_16x16office2013";
		public const string ChartStackedbar16x16office2013 = "chart_stackedbar_16x16office2013";
		public const string ChartStackedline16x16office2013 = "chart_stackedline_16x16office2013";
		public const string ChartStackedsplinearea16x16office2013 = "chart_stackedsplinearea_16x16office2013";
		public const string TasksStatus16x16office2013 = "tasks_status_16x16office2013";
		public const string ChartSteparea16x16office2013 = "chart_steparea_16x16office2013";
		public const string ChartStepline16x16office2013 = "chart_stepline_16x16office2013";
		public const string ActionsStretch16x16office2013 = "actions_stretch_16x16office2013";
		public const string FormatStrikeout16x16office2013 = "format_strikeout_16x16office2013";
		public const string FormatStrikeoutdouble16x16office2013 = "format_strikeoutdouble_16x16office2013";
		public const string FormatSubscript16x16office2013 = "format_subscript_16x16office2013";
		public const string SupportSuggestion16x16office2013 = "support_suggestion_16x16office2013";
		public const string DataSummary16x16office2013 = "data_summary_16x16office2013";
		public const string FormatSuperscript16x16office2013 = "format_superscript_16x16office2013";
		public const string SchedulingSwitchtimescalesto16x16office2013 = "scheduling_switchtimescalesto_16x16office2013";
		public const string ProgrammingTag16x16office2013 = "programming_tag_16x16office2013";
		public const string TasksTask16x16office2013 = "tasks_task_16x16office2013";
		public const string PeopleTeam16x16office2013 = "people_team_16x16office2013";
		public const string ProgrammingTechnology16x16office2013 = "programming_technology_16x16office2013";
		public const string SupportTemplate16x16office2013 = "support_template_16x16office2013";
		public const string ContentTextbox16x16office2013 = "content_textbox_16x16office2013";
		public const string ArrangeThrough16x16office2013 = "arrange_through_16x16office2013";
		public const string ArrangeTight16x16office2013 = "arrange_tight_16x16office2013";
		public const string SchedulingTime16x16office2013 = "scheduling_time_16x16office2013";
		public const string SchedulingTimelineview16x16office2013 = "scheduling_timelineview_16x16office2013";
		public const string SchedulingToday16x16office2013 = "scheduling_today_16x16office2013";
		public const string ArrangeTopandbuttom16x16office2013 = "arrange_topandbuttom_16x16office2013";
		public const string FormatUnderline16x16office2013 = "format_underline_16x16office2013";
		public const string FormatUnderlinedouble16x16office2013 = "format_underlinedouble_16x16office2013";
		public const string FormatUnderlineword16x16office2013 = "format_underlineword_16x16office2013";
		public const string HistoryUndo16x16office2013 = "history_undo_16x16office2013";
		public const string NavigationUp16x16office2013 = "navigation_up_16x16office2013";
		public const string PeopleUsergroup16x16office2013 = "people_usergroup_16x16office2013";
		public const string ProgrammingVb16x16office2013 = "programming_vb_16x16office2013";
		public const string SupportVersion16x16office2013 = "support_version_16x16office2013";
		public const string MiscellaneousVideo16x16office2013 = "miscellaneous_video_16x16office2013";
		public const string MiscellaneousViewonweb16x16office2013 = "miscellaneous_viewonweb_16x16office2013";
		public const string ContentWatermark16x16office2013 = "content_watermark_16x16office2013";
		public const string SchedulingWeekend16x16office2013 = "scheduling_weekend_16x16office2013";
		public const string SchedulingWeekview16x16office2013 = "scheduling_weekview_16x16office2013";
		public const string MiscellaneousWindows16x16office2013 = "miscellaneous_windows_16x16office2013";
		/// <summary>
		/// Nine withtextwrapping keys follow, one for each mix of bottom, center or top with
		/// center, left or right. The position is a third word in the value, for example
		/// "arrange_withtextwrapping_bottomcenter_16x16office2013", and the field name joins it as
		/// WithtextwrappingBottomcenter.
		/// </summary>
		public const string ArrangeWithtextwrappingBottomcenter16x16office2013 = "arrange_withtextwrapping_bottomcenter_16x16office2013";
		public const string ArrangeWithtextwrappingBottomleft16x16office2013 = "arrange_withtextwrapping_bottomleft_16x16office2013";
		public const string ArrangeWithtextwrappingBottomright16x16office2013 = "arrange_withtextwrapping_bottomright_16x16office2013";
		public const string ArrangeWithtextwrappingCentercenter16x16office2013 = "arrange_withtextwrapping_centercenter_16x16office2013";
		public const string ArrangeWithtextwrappingCenterleft16x16office2013 = "arrange_withtextwrapping_centerleft_16x16office2013";
		public const string ArrangeWithtextwrappingCenterright16x16office2013 = "arrange_withtextwrapping_centerright_16x16office2013";
		public const string ArrangeWithtextwrappingTopcenter16x16office2013 = "arrange_withtextwrapping_topcenter_16x16office2013";
		public const string ArrangeWithtextwrappingTopleft16x16office2013 = "arrange_withtextwrapping_topleft_16x16office2013";
		public const string ArrangeWithtextwrappingTopright16x16office2013 = "arrange_withtextwrapping_topright_16x16office2013";
		public const string MiscellaneousWizard16x16office2013 = "miscellaneous_wizard_16x16office2013";
		public const string SchedulingWorkweekview16x16office2013 = "scheduling_workweekview_16x16office2013";
		public const string ArrangeWraptext16x16office2013 = "arrange_wraptext_16x16office2013";
		public const string ZoomZoom16x16office2013 = "zoom_zoom_16x16office2013";
		/// <summary>
		/// The digit rule with a three-digit number: ZoomZoom10016x16office2013 reads as "zoom100"
		/// followed by 16x16office2013. Only the underscore in "zoom_zoom100_16x16office2013" marks
		/// where the name ends and the size begins.
		/// </summary>
		public const string ZoomZoom10016x16office2013 = "zoom_zoom100_16x16office2013";
		public const string ZoomZoom216x16office2013 = "zoom_zoom2_16x16office2013";
		public const string ZoomZoomin16x16office2013 = "zoom_zoomin_16x16office2013";
		public const string ZoomZoomout16x16office2013 = "zoom_zoomout_16x16office2013";
		/// <summary>
		/// Fourth run: the office2013 names at 32x32. It follows the 16x16office2013 run closely
		/// but adds pages_pageorientationlandscape and pages_pageorientationportrait, which the
		/// 16x16 run does not have.
		/// </summary>
		public const string ActionsAdd32x32office2013 = "actions_add_32x32office2013";
		public const string ActionsAddfile32x32office2013 = "actions_addfile_32x32office2013";
		public const string ReportsAddfooter32x32office2013 = "reports_addfooter_32x32office2013";
		public const string ReportsAddgroupfooter32x32office2013 = "reports_addgroupfooter_32x32office2013";
		public const string ReportsAddgroupheader32x32office2013 = "reports_addgroupheader_32x32office2013";
		public const string ReportsAddheader32x32office2013 = "reports_addheader_32x32office2013";
		public const string ActionsAdditem32x32office2013 = "actions_additem_32x32office2013";
		public const string DataAddnewdatasource32x32office2013 = "data_addnewdatasource_32x32office2013";
		public const string FormatAligncenter32x32office2013 = "format_aligncenter_32x32office2013";
		public const string AlignmentAlignhorizontalbottom32x32office2013 = "alignment_alignhorizontalbottom_32x32office2013";
		public const string AlignmentAlignhorizontalbottom232x32office2013 = "alignment_alignhorizontalbottom2_32x32office2013";
		public const string AlignmentAlignhorizontalcenter32x32office2013 = "alignment_alignhorizontalcenter_32x32office2013";
		public const string AlignmentAlignhorizontalcenter232x32office2013 = "alignment_alignhorizontalcenter2_32x32office2013";
		public const string AlignmentAlignhorizontaltop32x32office2013 = "alignment_alignhorizontaltop_32x32office2013";
		public const string AlignmentAlignhorizontaltop232x32office2013 = "alignment_alignhorizontaltop2_32x32office2013";
		public const string FormatAlignjustify32x32office2013 = "format_alignjustify_32x32office2013";
		public const string FormatAlignleft32x32office2013 = "format_alignleft_32x32office2013";
		public const string FormatAlignright32x32office2013 = "format_alignright_32x32office2013";
		public const string AlignmentAlignverticalcenter32x32office2013 = "alignment_alignverticalcenter_32x32office2013";
		public const string AlignmentAlignverticalcenter232x32office2013 = "alignment_alignverticalcenter2_32x32office2013";
		public const string AlignmentAlignverticalleft32x32office2013 = "alignment_alignverticalleft_32x32office2013";
		public const string AlignmentAlignverticalleft232x32office2013 = "alignment_alignverticalleft2_32x32office2013";
		public const string AlignmentAlignverticalright32x32office2013 = "alignment_alignverticalright_32x32office2013";
		public const string AlignmentAlignverticalright232x32office2013 = "alignment_alignverticalright2_32x32office2013";
		public const string MailAnnouncement32x32office2013 = "mail_announcement_32x32office2013";
		public const string ActionsApply32x32office2013 = "actions_apply_32x32office2013";
		public const string ChartArea32x32office2013 = "chart_area_32x32office2013";
		public const string SupportArticle32x32office2013 = "support_article_32x32office2013";
		public const string PeopleAssignto32x32office2013 = "people_assignto_32x32office2013";
		public const string PeopleAssigntome32x32office2013 = "people_assigntome_32x32office2013";
		public const string MailAttachment32x32office2013 = "mail_attachment_32x32office2013";
		public const string NavigationBackward32x32office2013 = "navigation_backward_32x32office2013";
		public const string ChartBar32x32office2013 = "chart_bar_32x32office2013";
		public const string ContentBarcode32x32office2013 = "content_barcode_32x32office2013";
		public const string ArrangeBehindtext32x32office2013 = "arrange_behindtext_32x32office2013";
		public const string FormatBold32x32office2013 = "format_bold_32x32office2013";
		public const string SupportBreakingchange32x32office2013 = "support_breakingchange_32x32office2013";
		public const string ArrangeBringforward32x32office2013 = "arrange_bringforward_32x32office2013";
		public const string ArrangeBringtofront32x32office2013 = "arrange_bringtofront_32x32office2013";
		public const string ArrangeBringtofrontoftext32x32office2013 = "arrange_bringtofrontoftext_32x32office2013";
		public const string ChartBubble32x32office2013 = "chart_bubble_32x32office2013";
		public const string ProgrammingBugreport32x32office2013 = "programming_bugreport_32x32office2013";
		public const string ProgrammingBuild32x32office2013 = "programming_build_32x32office2013";
		public const string SchedulingCalendar32x32office2013 = "scheduling_calendar_32x32office2013";
		public const string ActionsCancel32x32office2013 = "actions_cancel_32x32office2013";
		public const string GridCards32x32office2013 = "grid_cards_32x32office2013";
		public const string SchedulingCellsautoheight32x32office2013 = "scheduling_cellsautoheight_32x32office2013";
		public const string FormatChangefontstyle32x32office2013 = "format_changefontstyle_32x32office2013";
		public const string ChartChart32x32office2013 = "chart_chart_32x32office2013";
		public const string ChartChartsrotate32x32office2013 = "chart_chartsrotate_32x32office2013";
		public const string ChartChartsshowlegend32x32office2013 = "chart_chartsshowlegend_32x32office2013";
		public const string ChartChartyaxissettings32x32office2013 = "chart_chartyaxissettings_32x32office2013";
		public const string ContentCheckbox32x32office2013 = "content_checkbox_32x32office2013";
		public const string ActionsClear32x32office2013 = "actions_clear_32x32office2013";
		public const string FilterClearfilter32x32office2013 = "filter_clearfilter_32x32office2013";
		public const string ActionsClearformatting32x32office2013 = "actions_clearformatting_32x32office2013";
		public const string ActionsClip32x32office2013 = "actions_clip_32x32office2013";
		public const string ActionsClose32x32office2013 = "actions_close_32x32office2013";
		public const string MiscellaneousColors32x32office2013 = "miscellaneous_colors_32x32office2013";
		public const string FormatColumns32x32office2013 = "format_columns_32x32office2013";
		public const string MiscellaneousComment32x32office2013 = "miscellaneous_comment_32x32office2013";
		public const string MailContact32x32office2013 = "mail_contact_32x32office2013";
		public const string MiscellaneousContent32x32office2013 = "miscellaneous_content_32x32office2013";
		public const string AlignmentContentarrangeincolums32x32office2013 = "alignment_contentarrangeincolums_32x32office2013";
		public const string AlignmentContentarrangeinrows32x32office2013 = "alignment_contentarrangeinrows_32x32office2013";
		public const string AlignmentContentautoarrange32x32office2013 = "alignment_contentautoarrange_32x32office2013";
		public const string ActionsConvert32x32office2013 = "actions_convert_32x32office2013";
		public const string ReportsConverttoparagraphs32x32office2013 = "reports_converttoparagraphs_32x32office2013";
		public const string EditCopy32x32office2013 = "edit_copy_32x32office2013";
		public const string MiscellaneousCountry32x32office2013 = "miscellaneous_country_32x32office2013";
		public const string FilterCrossdatasourcefiltering32x32office2013 = "filter_crossdatasourcefiltering_32x32office2013";
		public const string ProgrammingCsharp32x32office2013 = "programming_csharp_32x32office2013";
		public const string MiscellaneousCurrency32x32office2013 = "miscellaneous_currency_32x32office2013";
		public const string PeopleCustomer32x32office2013 = "people_customer_32x32office2013";
		public const string EditCustomization32x32office2013 = "edit_customization_32x32office2013";
		public const string GridCustomizegrid32x32office2013 = "grid_customizegrid_32x32office2013";
		public const string EditCut32x32office2013 = "edit_cut_32x32office2013";
		public const string DataDatabase32x32office2013 = "data_database_32x32office2013";
		public const string SchedulingDayview32x32office2013 = "scheduling_dayview_32x32office2013";
		/// <summary>
		/// As at 16x16, actions_delete and edit_delete are both present, and only the category
		/// separates them.
		/// </summary>
		public const string ActionsDelete32x32office2013 = "actions_delete_32x32office2013";
		public const string EditDelete32x32office2013 = "edit_delete_32x32office2013";
		public const string DataDeletedatasource32x32office2013 = "data_deletedatasource_32x32office2013";
		public const string ReportsDeletefooter32x32office2013 = "reports_deletefooter_32x32office2013";
		public const string ReportsDeletegroupfooter32x32office2013 = "reports_deletegroupfooter_32x32office2013";
		public const string ReportsDeletegroupheader32x32office2013 = "reports_deletegroupheader_32x32office2013";
		public const string ReportsDeleteheader32x32office2013 = "reports_deleteheader_32x32office2013";
		public const string ActionsDeletelist32x32office2013 = "actions_deletelist_32x32office2013";
		public const string ActionsDeletelist232x32office2013 = "actions_deletelist2_32x32office2013";
		public const string MiscellaneousDesign32x32office2013 = "miscellaneous_design_32x32office2013";
		public const string NavigationDocumentmap32x32office2013 = "navigation_documentmap_32x32office2013";
		public const string ArrowsDoublefirst32x32office2013 = "arrows_doublefirst_32x32office2013";
		public const string ArrowsDoublelast32x32office2013 = "arrows_doublelast_32x32office2013";
		public const string ArrowsDoublenext32x32office2013 = "arrows_doublenext_32x32office2013";
		public const string ArrowsDoubleprev32x32office2013 = "arrows_doubleprev_32x32office2013";
		public const string ActionsDownload32x32office2013 = "actions_download_32x32office2013";
		public const string ChartDrilldown32x32office2013 = "chart_drilldown_32x32office2013";
		public const string ChartDrilldownonargumentsChart32x32office2013 = "chart_drilldownonarguments_chart_32x32office2013";
		public const string ChartDrilldownonargumentsPie32x32office2013 = "chart_drilldownonarguments_pie_32x32office2013";
		public const string ChartDrilldownonseriesChart32x32office2013 = "chart_drilldownonseries_chart_32x32office2013";
		public const string ChartDrilldownonseriesPie32x32office2013 = "chart_drilldownonseries_pie_32x32office2013";
		public const string EditEdit32x32office2013 = "edit_edit_32x32office2013";
		public const string MailEditcontact32x32office2013 = "mail_editcontact_32x32office2013";
		public const string DataEditdatasource32x32office2013 = "data_editdatasource_32x32office2013";
		public const string MailEditfeed32x32office2013 = "mail_editfeed_32x32office2013";
		public const string ReportsEditpagehf32x32office2013 = "reports_editpagehf_32x32office2013";
		public const string TasksEdittask32x32office2013 = "tasks_edittask_32x32office2013";
		public const string ArrangeEditwrappoints32x32office2013 = "arrange_editwrappoints_32x32office2013";
		public const string MailEmailtemplate32x32office2013 = "mail_emailtemplate_32x32office2013";
		public const string PeopleEmployee32x32office2013 = "people_employee_32x32office2013";
		public const string ReportsEmptyparagraphseparator32x32office2013 = "reports_emptyparagraphseparator_32x32office2013";
		public const string ReportsEmptytablerowseparator32x32office2013 = "reports_emptytablerowseparator_32x32office2013";
		public const string SupportExample32x32office2013 = "support_example_32x32office2013";
		public const string ExportExport32x32office2013 = "export_export_32x32office2013";
		public const string ExportExportfile32x32office2013 = "export_exportfile_32x32office2013";
		public const string ExportExporttocsv32x32office2013 = "export_exporttocsv_32x32office2013";
		public const string ExportExporttodoc32x32office2013 = "export_exporttodoc_32x32office2013";
		public const string ExportExporttodocx32x32office2013 = "export_exporttodocx_32x32office2013";
		public const string ExportExporttoepub32x32office2013 = "export_exporttoepub_32x32office2013";
		public const string ExportExporttohtml32x32office2013 = "export_exporttohtml_32x32office2013";
		public const string ExportExporttoimg32x32office2013 = "export_exporttoimg_32x32office2013";
		public const string ExportExporttomht32x32office2013 = "export_exporttomht_32x32office2013";
		public const string ExportExporttoodt32x32office2013 = "export_exporttoodt_32x32office2013";
		public const string ExportExporttopdf32x32office2013 = "export_exporttopdf_32x32office2013";
		public const string ExportExporttortf32x32office2013 = "export_exporttortf_32x32office2013";
		public const string ExportExporttotxt32x32office2013 = "export_exporttotxt_32x32office2013";
		public const string ExportExporttoxls32x32office2013 = "export_exporttoxls_32x32office2013";
		public const string ExportExporttoxlsx32x32office2013 = "export_exporttoxlsx_32x32office2013";
		public const string ExportExporttoxml32x32office2013 = "export_exporttoxml_32x32office2013";
		public const string ExportExporttoxps32x32office2013 = "export_exporttoxps_32x32office2013";
		public const string SupportFeature32x32office2013 = "support_feature_32x32office2013";
		public const string MailFeeds32x32office2013 = "mail_feeds_32x32office2013";
		public const string FormatFillbackground32x32office2013 = "format_fillbackground_32x32office2013";
		public const string FilterFilter32x32office2013 = "filter_filter_32x32office2013";
		public const string FilterFilterbyargumentChart32x32office2013 = "filter_filterbyargument_chart_32x32office2013";
		public const string FilterFilterbyargumentPie32x32office2013 = "filter_filterbyargument_pie_32x32office2013";
		public const string FilterFilterbyseriesChart32x32office2013 = "filter_filterbyseries_chart_32x32office2013";
		public const string FilterFilterbyseriesPie32x32office2013 = "filter_filterbyseries_pie_32x32office2013";
		public const string FindFind32x32office2013 = "find_find_32x32office2013";
		public const string FindFindbyid32x32office2013 = "find_findbyid_32x32office2013";
		public const string FindFindcustomers32x32office2013 = "find_findcustomers_32x32office2013";
		public const string ArrowsFirst32x32office2013 = "arrows_first_32x32office2013";
		public const string FormatFontsize32x32office2013 = "format_fontsize_32x32office2013";
		public const string FormatFontsizedecrease32x32office2013 = "format_fontsizedecrease_32x32office2013";
		public const string FormatFontsizeincrease32x32office2013 = "format_fontsizeincrease_32x32office2013";
		public const string ProgrammingForcetesting32x32office2013 = "programming_forcetesting_32x32office2013";
		public const string NavigationForward32x32office2013 = "navigation_forward_32x32office2013";
		public const string ChartFullstackedarea32x32office2013 = "chart_fullstackedarea_32x32office2013";
		public const string ChartFullstackedbar32x32office2013 = "chart_fullstackedbar_32x32office2013";
		public const string ChartFullstackedline32x32office2013 = "chart_fullstackedline_32x32office2013";
		public const string ChartFullstackedsplinearea32x32office2013 = "chart_fullstackedsplinearea_32x32office2013";
		public const string GaugesGaugestylefullcircular32x32office2013 = "gauges_gaugestylefullcircular_32x32office2013";
		public const string GaugesGaugestylehalfcircular32x32office2013 = "gauges_gaugestylehalfcircular_32x32office2013";
		public const string GaugesGaugestyleleftquartercircular32x32office2013 = "gauges_gaugestyleleftquartercircular_32x32office2013";
		public const string GaugesGaugestylelinearhorizontal32x32office2013 = "gauges_gaugestylelinearhorizontal_32x32office2013";
		public const string GaugesGaugestylelinearvertical32x32office2013 = "gauges_gaugestylelinearvertical_32x32office2013";
		public const string GaugesGaugestylerightquartercircular32x32office2013 = "gauges_gaugestylerightquartercircular_32x32office2013";
		public const string GaugesGaugestylethreeforthcircular32x32office2013 = "gauges_gaugestylethreeforthcircular_32x32office2013";
		public const string GridGrid32x32office2013 = "grid_grid_32x32office2013";
		public const string ActionsGroup32x32office2013 = "actions_group_32x32office2013";
		public const string ReportsGroupfieldcollection32x32office2013 = "reports_groupfieldcollection_32x32office2013";
		public const string ReportsGroupfooter32x32office2013 = "reports_groupfooter_32x32office2013";
		public const string ReportsGroupheader32x32office2013 = "reports_groupheader_32x32office2013";
		public const string FormatHiddentext32x32office2013 = "format_hiddentext_32x32office2013";
		public const string ActionsHide32x32office2013 = "actions_hide_32x32office2013";
		public const string MiscellaneousHighlightactiveelements32x32office2013 = "miscellaneous_highlightactiveelements_32x32office2013";
		public const string FormatHighlightfield32x32office2013 = "format_highlightfield_32x32office2013";
		public const string ChartHighlowclose32x32office2013 = "chart_highlowclose_32x32office2013";
		public const string HistoryHistoryitem32x32office2013 = "history_historyitem_32x32office2013";
		public const string NavigationHome32x32office2013 = "navigation_home_32x32office2013";
		public const string ProgrammingIde32x32office2013 = "programming_ide_32x32office2013";
		public const string FilterIgnoremasterfilter32x32office2013 = "filter_ignoremasterfilter_32x32office2013";
		public const string ContentImage32x32office2013 = "content_image_32x32office2013";
		public const string ActionsImportimage32x32office2013 = "actions_importimage_32x32office2013";
		public const string FormatIndentdecrease32x32office2013 = "format_indentdecrease_32x32office2013";
		public const string FormatIndentincrease32x32office2013 = "format_indentincrease_32x32office2013";
		public const string SupportIndex32x32office2013 = "support_index_32x32office2013";
		public const string SupportInfo32x32office2013 = "support_info_32x32office2013";
		public const string ArrangeInfrontoftext32x32office2013 = "arrange_infrontoftext_32x32office2013";
		public const string ArrangeInlinewithtext32x32office2013 = "arrange_inlinewithtext_32x32office2013";
		public const string ActionsInsert32x32office2013 = "actions_insert_32x32office2013";
		public const string ReportsInsertfooter32x32office2013 = "reports_insertfooter_32x32office2013";
		public const string ReportsInsertheader32x32office2013 = "reports_insertheader_32x32office2013";
		public const string PagesInsertpagebreak32x32office2013 = "pages_insertpagebreak_32x32office2013";
		public const string FilterInsertrangefilter32x32office2013 = "filter_insertrangefilter_32x32office2013";
		public const string SupportIssue32x32office2013 = "support_issue_32x32office2013";
		public const string FormatItalic32x32office2013 = "format_italic_32x32office2013";
		public const string SupportKnowledgebasearticle32x32office2013 = "support_knowledgebasearticle_32x32office2013";
		public const string ChartKpi32x32office2013 = "chart_kpi_32x32office2013";
		public const string MiscellaneousLanguage32x32office2013 = "miscellaneous_language_32x32office2013";
		public const string ArrowsLast32x32office2013 = "arrows_last_32x32office2013";
		public const string ChartLine32x32office2013 = "chart_line_32x32office2013";
		public const string FormatListbullets32x32office2013 = "format_listbullets_32x32office2013";
		public const string FormatListmultilevel32x32office2013 = "format_listmultilevel_32x32office2013";
		public const string FormatListnumbers32x32office2013 = "format_listnumbers_32x32office2013";
		public const string ActionsLoadfrom32x32office2013 = "actions_loadfrom_32x32office2013";
		public const string SetupLoadpagesetup32x32office2013 = "setup_loadpagesetup_32x32office2013";
		public const string MailMail32x32office2013 = "mail_mail_32x32office2013";
		public const string FilterMasterfilter32x32office2013 = "filter_masterfilter_32x32office2013";
		public const string ActionsMerge32x32office2013 = "actions_merge_32x32office2013";
		public const string SchedulingMonthview32x32office2013 = "scheduling_monthview_32x32office2013";
		public const string ArrangeMorelayoutoptions32x32office2013 = "arrange_morelayoutoptions_32x32office2013";
		public const string ArrowsMovedown32x32office2013 = "arrows_movedown_32x32office2013";
		public const string ArrowsMoveup32x32office2013 = "arrows_moveup_32x32office2013";
		public const string PagesMultiplepages32x32office2013 = "pages_multiplepages_32x32office2013";
		public const string NavigationNavigationbar32x32office2013 = "navigation_navigationbar_32x32office2013";
		public const string ActionsNew32x32office2013 = "actions_new_32x32office2013";
		public const string MailNewcontact32x32office2013 = "mail_newcontact_32x32office2013";
		public const string MailNewfeed32x32office2013 = "mail_newfeed_32x32office2013";
		public const string MailNewmail32x32office2013 = "mail_newmail_32x32office2013";
		public const string TasksNewtask32x32office2013 = "tasks_newtask_32x32office2013";
		/// <summary>
		/// Here arrows_next comes before navigation_next, the reverse of the 16x16office2013 run.
		/// Field order has no effect on lookups.
		/// </summary>
		public const string ArrowsNext32x32office2013 = "arrows_next_32x32office2013";
		public const string NavigationNext32x32office2013 = "navigation_next_32x32office2013";
		public const string ReportsNone32x32office2013 = "reports_none_32x32office2013";
		public const string ContentNotes32x32office2013 = "content_notes_32x32office2013";
		public const string ActionsOpen32x32office2013 = "actions_open_32x32office2013";
		public const string ChartOpenhighlowclosecandlestick32x32office2013 = "chart_openhighlowclosecandlestick_32x32office2013";
		public const string ChartOpenhighlowclosestock32x32office2013 = "chart_openhighlowclosestock_32x32office2013";
		public const string ProgrammingOperatingsystem32x32office2013 = "programming_operatingsystem_32x32office2013";
		public const string SupportPackageproduct32x32office2013 = "support_packageproduct_32x32office2013";
		public const string PagesPagemargins32x32office2013 = "pages_pagemargins_32x32office2013";
		public const string PagesPageorientation32x32office2013 = "pages_pageorientation_32x32office2013";
		/// <summary>
		/// The landscape and portrait keys (next line) sit beside the general pages_pageorientation
		/// key. Code that wants one of them at 16x16 will find no matching field in the office2013
		/// runs.
		/// </summary>
		public const string PagesPageorientationlandscape32x32office2013 = "pages_pageorientationlandscape_32x32office2013";
		public const string PagesPageorientationportrait32x32office2013 = "pages_pageorientationportrait_32x32office2013";
		public const string SetupPagesetup32x32office2013 = "setup_pagesetup_32x32office2013";
		public const string MiscellaneousPalette32x32office2013 = "miscellaneous_palette_32x32office2013";
		public const string PagesPapersize32x32office2013 = "pages_papersize_32x32office2013";
		public const string ReportsParameters32x32office2013 = "reports_parameters_32x32office2013";
		public const string EditPaste32x32office2013 = "edit_paste_32x32office2013";
		public const string FormatPictureshapefillcolor32x32office2013 = "format_pictureshapefillcolor_32x32office2013";
		public const string FormatPictureshapeoutlinecolor32x32office2013 = "format_pictureshapeoutlinecolor_32x32office2013";
		public const string ChartPie32x32office2013 = "chart_pie_32x32office2013";
		public const string ChartPielabelsdatalabels32x32office2013 = "chart_pielabelsdatalabels_32x32office2013";
		public const string ChartPielabelstooltips32x32office2013 = "chart_pielabelstooltips_32x32office2013";
		public const string ChartPiestyledonut32x32office2013 = "chart_piestyledonut_32x32office2013";
		public const string ChartPiestylepie32x32office2013 = "chart_piestylepie_32x32office2013";
		public const string GridPivot32x32office2013 = "grid_pivot_32x32office2013";
		public const string ChartPoint32x32office2013 = "chart_point_32x32office2013";
		public const string ArrowsPrev32x32office2013 = "arrows_prev_32x32office2013";
		public const string PrintPreview32x32office2013 = "print_preview_32x32office2013";
		public const string ChartPreviewchart32x32office2013 = "chart_previewchart_32x32office2013";
		public const string NavigationPrevious32x32office2013 = "navigation_previous_32x32office2013";
		public const string PrintPrint32x32office2013 = "print_print_32x32office2013";
		public const string PrintPrintdialog32x32office2013 = "print_printdialog_32x32office2013";
		public const string PrintPrintviapdf32x32office2013 = "print_printviapdf_32x32office2013";
		public const string SupportProduct32x32office2013 = "support_product_32x32office2013";
		public const string ProgrammingProgramminglanguage32x32office2013 = "programming_programminglanguage_32x32office2013";
		public const string ProgrammingProject32x32office2013 = "programming_project_32x32office2013";
		public const string ProgrammingProjectdirectory32x32office2013 = "programming_projectdirectory_32x32office2013";
		public const string ProgrammingProjectfile32x32office2013 = "programming_projectfile_32x32office2013";
		public const string SetupProperties32x32office2013 = "setup_properties_32x32office2013";
		public const string PeoplePublicfix32x32office2013 = "people_publicfix_32x32office2013";
		public const string MiscellaneousPublish32x32office2013 = "miscellaneous_publish_32x32office2013";
		public const string SupportQuestion32x32office2013 = "support_question_32x32office2013";
		public const string ChartRangearea32x32office2013 = "chart_rangearea_32x32office2013";
		public const string ChartRangebar32x32office2013 = "chart_rangebar_32x32office2013";
		public const string SchedulingRecurrence32x32office2013 = "scheduling_recurrence_32x32office2013";
		public const string HistoryRedo32x32office2013 = "history_redo_32x32office2013";
		public const string ActionsRefresh32x32office2013 = "actions_refresh_32x32office2013";
		public const string ActionsRefresh232x32office2013 = "actions_refresh2_32x32office2013";
		public const string EditRemove32x32office2013 = "edit_remove_32x32office2013";
		public const string ActionsRemoveitem32x32office2013 = "actions_removeitem_32x32office2013";
		public const string FormatReplace32x32office2013 = "format_replace_32x32office2013";
		public const string ReportsReport32x32office2013 = "reports_report_32x32office2013";
		public const string ActionsReset32x32office2013 = "actions_reset_32x32office2013";
		public const string PeopleRole32x32office2013 = "people_role_32x32office2013";
		public const string SaveSave32x32office2013 = "save_save_32x32office2013";
		public const string SaveSaveall32x32office2013 = "save_saveall_32x32office2013";
		public const string SaveSaveandclose32x32office2013 = "save_saveandclose_32x32office2013";
		public const string SaveSaveandnew32x32office2013 = "save_saveandnew_32x32office2013";
		public const string SaveSaveas32x32office2013 = "save_saveas_32x32office2013";
		public const string SaveSavedialog32x32office2013 = "save_savedialog_32x32office2013";
		public const string SetupSavepagesetup32x32office2013 = "setup_savepagesetup_32x32office2013";
		public const string SaveSaveto32x32office2013 = "save_saveto_32x32office2013";
		public const string ProgrammingScripts32x32office2013 = "programming_scripts_32x32office2013";
		public const string ActionsSelect32x32office2013 = "actions_select_32x32office2013";
		public const string ActionsSelectall32x32office2013 = "actions_selectall_32x32office2013";
		public const string MailSend32x32office2013 = "mail_send_32x32office2013";
		public const string ArrangeSendbackward32x32office2013 = "arrange_sendbackward_32x32office2013";
		public const string ArrangeSendbehindtext32x32office2013 = "arrange_sendbehindtext_32x32office2013";
		public const string MailSendcsv32x32office2013 = "mail_sendcsv_32x32office2013";
		public const string MailSendimg32x32office2013 = "mail_sendimg_32x32office2013";
		public const string MailSendmht32x32office2013 = "mail_sendmht_32x32office2013";
		public const string MailSendpdf32x32office2013 = "mail_sendpdf_32x32office2013";
		public const string MailSendrtf32x32office2013 = "mail_sendrtf_32x32office2013";
		public const string ArrangeSendtoback32x32office2013 = "arrange_sendtoback_32x32office2013";
		public const string MailSendtxt32x32office2013 = "mail_sendtxt_32x32office2013";
		public const string MailSendxls32x32office2013 = "mail_sendxls_32x32office2013";
		public const string MailSendxlsx32x32office2013 = "mail_sendxlsx_32x32office2013";
		public const string ReportsSeparator32x32office2013 = "reports_separator_32x32office2013";
		public const string ActionsShow32x32office2013 = "actions_show_32x32office2013";
		public const string FormatShowhidden32x32office2013 = "format_showhidden_32x32office2013";
		public const string ProgrammingShowtestreport32x32office2013 = "programming_showtestreport_32x32office2013";
		public const string SchedulingShowworktimeonly32x32office2013 = "scheduling_showworktimeonly_32x32office2013";
		public const string ChartSidebysiderangebar32x32office2013 = "chart_sidebysiderangebar_32x32office2013";
		public const string SchedulingSnaptocells32x32office2013 = "scheduling_snaptocells_32x32office2013";
		public const string ProgrammingSolution32x32office2013 = "programming_solution_32x32office2013";
		public const string DataSortasc32x32office2013 = "data_sortasc_32x32office2013";
		public const string DataSortdesc32x32office2013 = "data_sortdesc_32x32office2013";
		public const string FormatSpellcheckasyoutype32x32office2013 = "format_spellcheckasyoutype_32x32office2013";
		public const string ChartSpline32x32office2013 = "chart_spline_32x32office2013";
		public const string ChartSplinearea32x32office2013 = "chart_splinearea_32x32office2013";
		public const string SchedulingSplitappointment32x32office2013 = "scheduling_splitappointment_32x32office2013";
		public const string ArrangeSqare32x32office2013 = "arrange_sqare_32x32office2013";
		public const string ActionsSqueeze32x32office2013 = "actions_squeeze_32x32office2013";
		public const string ChartStackedarea32x32office2013 = "chart_stackedarea_32x32office2013";
		public const string ChartStackedbar32x32office2013 = "chart_stackedbar_32x32office2013";
		public const string ChartStackedline32x32office2013 = "chart_stackedline_32x32office2013";
		public const string ChartStackedsplinearea32x32office2013 = "chart_stackedsplinearea_32x32office2013";
		public const string TasksStatus32x32office2013 = "tasks_status_32x32office2013";
		public const string ChartSteparea32x32office2013 = "chart_steparea_32x32office2013";
		public const string ChartStepline32x32office2013 = "chart_stepline_32x32office2013";
		public const string ActionsStretch32x32office2013 = "actions_stretch_32x32office2013";
		public const string FormatStrikeout32x32office2013 = "format_strikeout_32x32office2013";
		public const string FormatStrikeoutdouble32x32office2013 = "format_strikeoutdouble_32x32office2013";
		public const string FormatSubscript32x32office2013 = "format_subscript_32x32office2013";
		public const string SupportSuggestion32x32office2013 = "support_suggestion_32x32office2013";
		public const string DataSummary32x32office2013 = "data_summary_32x32office2013";
		public const string FormatSuperscript32x32office2013 = "format_superscript_32x32office2013";
		public const string SchedulingSwitchtimescalesto32x32office2013 = "scheduling_switchtimescalesto_32x32office2013";
		public const string ProgrammingTag32x32office2013 = "programming_tag_32x32office2013";
		public const string TasksTask32x32office2013 = "tasks_task_32x32office2013";
		public const string PeopleTeam32x32office2013 = "people_team_32x32office2013";
		public const string ProgrammingTechnology32x32office2013 = "programming_technology_32x32office2013";
		public const string SupportTemplate32x32office2013 = "support_template_32x32office2013";
		public const string ContentTextbox32x32office2013 = "content_textbox_32x32office2013";
		public const string ArrangeThrough32x32office2013 = "arrange_through_32x32office2013";
		public const string ArrangeTight32x32office2013 = "arrange_tight_32x32office2013";
		public const string SchedulingTime32x32office2013 = "scheduling_time_32x32office2013";
		public const string SchedulingTimelineview32x32office2013 = "scheduling_timelineview_32x32office2013";
		public const string SchedulingToday32x32office2013 = "scheduling_today_32x32office2013";
		public const string ArrangeTopandbuttom32x32office2013 = "arrange_topandbuttom_32x32office2013";
		public const string FormatUnderline32x32office2013 = "format_underline_32x32office2013";
		public const string FormatUnderlinedouble32x32office2013 = "format_underlinedouble_32x32office2013";
		public const string FormatUnderlineword32x32office2013 = "format_underlineword_32x32office2013";
		public const string HistoryUndo32x32office2013 = "history_undo_32x32office2013";
		public const string NavigationUp32x32office2013 = "navigation_up_32x32office2013";
		public const string PeopleUsergroup32x32office2013 = "people_usergroup_32x32office2013";
		public const string ProgrammingVb32x32office2013 = "programming_vb_32x32office2013";
		public const string SupportVersion32x32office2013 = "support_version_32x32office2013";
		public const string MiscellaneousVideo32x32office2013 = "miscellaneous_video_32x32office2013";
		public const string MiscellaneousViewonweb32x32office2013 = "miscellaneous_viewonweb_32x32office2013";
		public const string ContentWatermark32x32office2013 = "content_watermark_32x32office2013";
		public const string SchedulingWeekend32x32office2013 = "scheduling_weekend_32x32office2013";
		public const string SchedulingWeekview32x32office2013 = "scheduling_weekview_32x32office2013";
		public const string MiscellaneousWindows32x32office2013 = "miscellaneous_windows_32x32office2013";
		public const string ArrangeWithtextwrappingBottomcenter32x32office2013 = "arrange_withtextwrapping_bottomcenter_32x32office2013";
		public const string ArrangeWithtextwrappingBottomleft32x32office2013 = "arrange_withtextwrapping_bottomleft_32x32office2013";
		public const string ArrangeWithtextwrappingBottomright32x32office2013 = "arrange_withtextwrapping_bottomright_32x32office2013";
		public const string ArrangeWithtextwrappingCentercenter32x32office2013 = "arrange_withtextwrapping_centercenter_32x32office2013";
		public const string ArrangeWithtextwrappingCenterleft32x32office2013 = "arrange_withtextwrapping_centerleft_32x32office2013";
		public const string ArrangeWithtextwrappingCenterright32x32office2013 = "arrange_withtextwrapping_centerright_32x32office2013";
		public const string ArrangeWithtextwrappingTopcenter32x32office2013 = "arrange_withtextwrapping_topcenter_32x32office2013";
		public const string ArrangeWithtextwrappingTopleft32x32office2013 = "arrange_withtextwrapping_topleft_32x32office2013";
		public const string ArrangeWithtextwrappingTopright32x32office2013 = "arrange_withtextwrapping_topright_32x32office2013";
		public const string MiscellaneousWizard32x32office2013 = "miscellaneous_wizard_32x32office2013";
		public const string SchedulingWorkweekview32x32office2013 = "scheduling_workweekview_32x32office2013";
		public const string ArrangeWraptext32x32office2013 = "arrange_wraptext_32x32office2013";
		public const string ZoomZoom32x32office2013 = "zoom_zoom_32x32office2013";
		public const string ZoomZoom10032x32office2013 = "zoom_zoom100_32x32office2013";
		public const string ZoomZoom232x32office2013 = "zoom_zoom2_32x32office2013";
		public const string ZoomZoomin32x32office2013 = "zoom_zoomin_32x32office2013";
		public const string ZoomZoomout32x32office2013 = "zoom_zoomout_32x32office2013";
		/// <summary>
		/// Fifth run: 16x16 values with nothing after the size, so they end at 16x16, as in
		/// "actions_add_16x16". A test such as EndsWith("16x16") therefore matches only this run
		/// among the four 16x16 runs, while Contains("16x16") matches all four.
		/// </summary>
		public const string ActionsAdd16x16 = "actions_add_16x16";
		public const string ActionsAddfile16x16 = "actions_addfile_16x16";
		public const string ReportsAddfooter16x16 = "reports_addfooter_16x16";
		public const string ReportsAddgroupfooter16x16 = "reports_addgroupfooter_16x16";
		public const string ReportsAddgroupheader16x16 = "reports_addgroupheader_16x16";
		public const string ReportsAddheader16x16 = "reports_addheader_16x16";
		public const string ActionsAdditem16x16 = "actions_additem_16x16";
		public const string DataAddnewdatasource16x16 = "data_addnewdatasource_16x16";
		public const string FormatAligncenter16x16 = "format_aligncenter_16x16";
		public const string AlignmentAlignhorizontalbottom16x16 = "alignment_alignhorizontalbottom_16x16";
		public const string AlignmentAlignhorizontalbottom216x16 = "alignment_alignhorizontalbottom2_16x16";
		public const string AlignmentAlignhorizontalcenter16x16 = "alignment_alignhorizontalcenter_16x16";
		public const string AlignmentAlignhorizontalcenter216x16 = "alignment_alignhorizontalcenter2_16x16";
		public const string AlignmentAlignhorizontaltop16x16 = "alignment_alignhorizontaltop_16x16";
		public const string AlignmentAlignhorizontaltop216x16 = "alignment_alignhorizontaltop2_16x16";
		public const string FormatAlignjustify16x16 = "format_alignjustify_16x16";
		public const string FormatAlignleft16x16 = "format_alignleft_16x16";
		public const string FormatAlignright16x16 = "format_alignright_16x16";
		public const string AlignmentAlignverticalcenter16x16 = "alignment_alignverticalcenter_16x16";
		public const string AlignmentAlignverticalcenter216x16 = "alignment_alignverticalcenter2_16x16";
		public const string AlignmentAlignverticalleft16x16 = "alignment_alignverticalleft_16x16";
		public const string AlignmentAlignverticalleft216x16 = "alignment_alignverticalleft2_16x16";
		public const string AlignmentAlignverticalright16x16 = "alignment_alignverticalright_16x16";
		public const string AlignmentAlignverticalright216x16 = "alignment_alignverticalright2_16x16";
		public const string MailAnnouncement16x16 = "mail_announcement_16x16";
		public const string ActionsApply16x16 = "actions_apply_16x16";
		public const string ChartArea16x16 = "chart_area_16x16";
		public const string SupportArticle16x16 = "support_article_16x16";
		public const string PeopleAssignto16x16 = "people_assignto_16x16";
		public const string PeopleAssigntome16x16 = "people_assigntome_16x16";
		/// <summary>
		/// mail_attach and mail_attachment (next line) are separate keys. A prefix test on
		/// "mail_attach" matches both.
		/// </summary>
		public const string MailAttach16x16 = "mail_attach_16x16";
		public const string MailAttachment16x16 = "mail_attachment_16x16";
		public const string NavigationBackward16x16 = "navigation_backward_16x16";
		public const string ChartBar16x16 = "chart_bar_16x16";
		public const string ContentBarcode16x16 = "content_barcode_16x16";
		public const string ArrangeBehindtext16x16 = "arrange_behindtext_16x16";
		public const string FormatBold16x16 = "format_bold_16x16";
		public const string SupportBreakingchange16x16 = "support_breakingchange_16x16";
		public const string ArrangeBringforward16x16 = "arrange_bringforward_16x16";
		public const string ArrangeBringtofront16x16 = "arrange_bringtofront_16x16";
		public const string ArrangeBringtofrontoftext16x16 = "arrange_bringtofrontoftext_16x16";
		public const string ChartBubble16x16 = "chart_bubble_16x16";
		public const string ProgrammingBugreport16x16 = "programming_bugreport_16x16";
		public const string ProgrammingBuild16x16 = "programming_build_16x16";
		public const string SchedulingCalendar16x16 = "scheduling_calendar_16x16";
		public const string ActionsCancel16x16 = "actions_cancel_16x16";
		public const string GridCards16x16 = "grid_cards_16x16";
		public const string SchedulingCellsautoheight16x16 = "scheduling_cellsautoheight_16x16";
		public const string FormatChangefontstyle16x16 = "format_changefontstyle_16x16";
		public const string ChartChart16x16 = "chart_chart_16x16";
		public const string ChartChartsrotate16x16 = "chart_chartsrotate_16x16";
		public const string ChartChartsshowlegend16x16 = "chart_chartsshowlegend_16x16";
		public const string ChartChartyaxissettings16x16 = "chart_chartyaxissettings_16x16";
		public const string ContentCheckbox16x16 = "content_checkbox_16x16";
		public const string ActionsClear16x16 = "actions_clear_16x16";
		public const string FilterClearfilter16x16 = "filter_clearfilter_16x16";
		public const string ActionsClearformatting16x16 = "actions_clearformatting_16x16";
		public const string ActionsClip16x16 = "actions_clip_16x16";
		public const string ActionsClose16x16 = "actions_close_16x16";
		public const string MiscellaneousColors16x16 = "miscellaneous_colors_16x16";
		public const string FormatColumns16x16 = "format_columns_16x16";
		public const string MiscellaneousComment16x16 = "miscellaneous_comment_16x16";
		public const string MailContact16x16 = "mail_contact_16x16";
		public const string MiscellaneousContent16x16 = "miscellaneous_content_16x16";
		public const string AlignmentContentarrangeincolums16x16 = "alignment_contentarrangeincolums_16x16";
		public const string AlignmentContentarrangeinrows16x16 = "alignment_contentarrangeinrows_16x16";
		public const string AlignmentContentautoarrange16x16 = "alignment_contentautoarrange_16x16";
		public const string ActionsConvert16x16 = "actions_convert_16x16";
		public const string ReportsConverttoparagraphs16x16 = "reports_converttoparagraphs_16x16";
		public const string EditCopy16x16 = "edit_copy_16x16";
		public const string MiscellaneousCountry16x16 = "miscellaneous_country_16x16";
		public const string FilterCrossdatasourcefiltering16x16 = "filter_crossdatasourcefiltering_16x16";
		public const string ProgrammingCsharp16x16 = "programming_csharp_16x16";
		public const string MiscellaneousCurrency16x16 = "miscellaneous_currency_16x16";
		public const string PeopleCustomer16x16 = "people_customer_16x16";
		public const string EditCustomization16x16 = "edit_customization_16x16";
		public const string GridCustomizegrid16x16 = "grid_customizegrid_16x16";
		public const string EditCut16x16 = "edit_cut_16x16";
		public const string DataDatabase16x16 = "data_database_16x16";
		public const string SchedulingDayview16x16 = "scheduling_dayview_16x16";
		/// <summary>
		/// This untagged run has edit_delete but no actions_delete, so
		/// "actions_delete_16x16office2013" has no counterpart here once the tag is removed.
		/// </summary>
		public const string EditDelete16x16 = "edit_delete_16x16";
		public const string DataDeletedatasource16x16 = "data_deletedatasource_16x16";
		public const string ReportsDeletefooter16x16 = "reports_deletefooter_16x16";
		public const string ReportsDeletegroupfooter16x16 = "reports_deletegroupfooter_16x16";
		public const string ReportsDeletegroupheader16x16 = "reports_deletegroupheader_16x16";
		public const string ReportsDeleteheader16x16 = "reports_deleteheader_16x16";
		public const string ActionsDeletelist16x16 = "actions_deletelist_16x16";
		public const string ActionsDeletelist216x16 = "actions_deletelist2_16x16";
		public const string MiscellaneousDesign16x16 = "miscellaneous_design_16x16";
		public const string NavigationDocumentmap16x16 = "navigation_documentmap_16x16";
		public const string ArrowsDoublefirst16x16 = "arrows_doublefirst_16x16";
		public const string ArrowsDoublelast16x16 = "arrows_doublelast_16x16";
		public const string ArrowsDoublenext16x16 = "arrows_doublenext_16x16";
		public const string ArrowsDoubleprev16x16 = "arrows_doubleprev_16x16";
		public const string ActionsDownload16x16 = "actions_download_16x16";
		public const string ChartDrilldown16x16 = "chart_drilldown_16x16";
		public const string ChartDrilldownonargumentsChart16x16 = "chart_drilldownonarguments_chart_16x16";
		public const string ChartDrilldownonargumentsPie16x16 = "chart_drilldownonarguments_pie_16x16";
		public const string ChartDrilldownonseriesChart16x16 = "chart_drilldownonseries_chart_16x16";
		public const string ChartDrilldownonseriesPie16x16 = "chart_drilldownonseries_pie_16x16";
		public const string EditEdit16x16 = "edit_edit_16x16";
		public const string MailEditcontact16x16 = "mail_editcontact_16x16";
		public const string DataEditdatasource16x16 = "data_editdatasource_16x16";
		public const string MailEditfeed16x16 = "mail_editfeed_16x16";
		public const string ReportsEditpagehf16x16 = "reports_editpagehf_16x16";
		public const string TasksEdittask16x16 = "tasks_edittask_16x16";
		public const string ArrangeEditwrappoints16x16 = "arrange_editwrappoints_16x16";
		public const string MailEmailtemplate16x16 = "mail_emailtemplate_16x16";
		public const string PeopleEmployee16x16 = "people_employee_16x16";
		public const string ReportsEmptyparagraphseparator16x16 = "reports_emptyparagraphseparator_16x16";
		public const string ReportsEmptytablerowseparator16x16 = "reports_emptytablerowseparator_16x16";
		public const string SupportExample16x16 = "support_example_16x16";
		/// <summary>
		/// export_export and export_exportfile are both present in the untagged runs; the gray runs
		/// leave out export_export.
		/// </summary>
		public const string ExportExport16x16 = "export_export_16x16";
		public const string ExportExportfile16x16 = "export_exportfile_16x16";
		public const string ExportExporttocsv16x16 = "export_exporttocsv_16x16";
		public const string ExportExporttodoc16x16 = "export_exporttodoc_16x16";
		public const string ExportExporttodocx16x16 = "export_exporttodocx_16x16";
		public const string ExportExporttoepub16x16 = "export_exporttoepub_16x16";
		public const string ExportExporttohtml16x16 = "export_exporttohtml_16x16";
		public const string ExportExporttoimg16x16 = "export_exporttoimg_16x16";
		public const string ExportExporttomht16x16 = "export_exporttomht_16x16";
		public const string ExportExporttoodt16x16 = "export_exporttoodt_16x16";
		public const string ExportExporttopdf16x16 = "export_exporttopdf_16x16";
		public const string ExportExporttortf16x16 = "export_exporttortf_16x16";
		public const string ExportExporttotxt16x16 = "export_exporttotxt_16x16";
		public const string ExportExporttoxls16x16 = "export_exporttoxls_16x16";
		public const string ExportExporttoxlsx16x16 = "export_exporttoxlsx_16x16";
		public const string ExportExporttoxml16x16 = "export_exporttoxml_16x16";
		public const string ExportExporttoxps16x16 = "export_exporttoxps_16x16";
		public const string SupportFeature16x16 = "support_feature_16x16";
		public const string MailFeeds16x16 = "mail_feeds_16x16";
		public const string FormatFillbackground16x16 = "format_fillbackground_16x16";
		public const string FilterFilter16x16 = "filter_filter_16x16";
		public const string FilterFilterbyargumentChart16x16 = "filter_filterbyargument_chart_16x16";
		public const string FilterFilterbyargumentPie16x16 = "filter_filterbyargument_pie_16x16";
		public const string FilterFilterbyseriesChart16x16 = "filter_filterbyseries_chart_16x16";
		public const string FilterFilterbyseriesPie16x16 = "filter_filterbyseries_pie_16x16";
		public const string FindFind16x16 = "find_find_16x16";
		public const string FindFindbyid16x16 = "find_findbyid_16x16";
		public const string FindFindcustomers16x16 = "find_findcustomers_16x16";
		public const string ArrowsFirst16x16 = "arrows_first_16x16";
		/// <summary>
		/// The name folderpanel is filed under miscellaneous here but under layout in the devav
		/// runs ("layout_folderpanel_16x16devav"). The same name can therefore carry a different
		/// category depending on the run.
		/// </summary>
		public const string MiscellaneousFolderpanel16x16 = "miscellaneous_folderpanel_16x16";
		public const string FormatFontsize16x16 = "format_fontsize_16x16";
		public const string FormatFontsizedecrease16x16 = "format_fontsizedecrease_16x16";
		public const string FormatFontsizeincrease16x16 = "format_fontsizeincrease_16x16";
		public const string ProgrammingForcetesting16x16 = "programming_forcetesting_16x16";
		public const string NavigationForward16x16 = "navigation_forward_16x16";
		public const string ChartFullstackedarea16x16 = "chart_fullstackedarea_16x16";
		public const string ChartFullstackedbar16x16 = "chart_fullstackedbar_16x16";
		public const string ChartFullstackedline16x16 = "chart_fullstackedline_16x16";
		public const string ChartFullstackedsplinearea16x16 = "chart_fullstackedsplinearea_16x16";
		public const string GaugesGaugestylefullcircular16x16 = "gauges_gaugestylefullcircular_16x16";
		public const string GaugesGaugestylehalfcircular16x16 = "gauges_gaugestylehalfcircular_16x16";
		public const string GaugesGaugestyleleftquartercircular16x16 = "gauges_gaugestyleleftquartercircular_16x16";
		public const string GaugesGaugestylelinearhorizontal16x16 = "gauges_gaugestylelinearhorizontal_16x16";
		public const string GaugesGaugestylelinearvertical16x16 = "gauges_gaugestylelinearvertical_16x16";
		public const string GaugesGaugestylerightquartercircular16x16 = "gauges_gaugestylerightquartercircular_16x16";
		public const string GaugesGaugestylethreeforthcircular16x16 = "gauges_gaugestylethreeforthcircular_16x16";
		public const string GridGrid16x16 = "grid_grid_16x16";
		public const string ActionsGroup16x16 = "actions_group_16x16";
		public const string ReportsGroupfieldcollection16x16 = "reports_groupfieldcollection_16x16";
		public const string ReportsGroupfooter16x16 = "reports_groupfooter_16x16";
		public const string ReportsGroupheader16x16 = "reports_groupheader_16x16";
		public const string FormatHiddentext16x16 = "format_hiddentext_16x16";
		public const string ActionsHide16x16 = "actions_hide_16x16";
		public const string MiscellaneousHighlightactiveelements16x16 = "miscellaneous_highlightactiveelements_16x16";
		public const string FormatHighlightfield16x16 = "format_highlightfield_16x16";
		public const string ChartHighlowclose16x16 = "chart_highlowclose_16x16";
		public const string HistoryHistoryitem16x16 = "history_historyitem_16x16";
		public const string NavigationHome16x16 = "navigation_home_16x16";
		public const string ProgrammingIde16x16 = "programming_ide_16x16";
		public const string FilterIgnoremasterfilter16x16 = "filter_ignoremasterfilter_16x16";
		public const string ContentImage16x16 = "content_image_16x16";
		public const string ActionsImportimage16x16 = "actions_importimage_16x16";
		public const string FormatIndentdecrease16x16 = "format_indentdecrease_16x16";
		public const string FormatIndentincrease16x16 = "format_indentincrease_16x16";
		public const string SupportIndex16x16 = "support_index_16x16";
		public const string SupportInfo16x16 = "support_info_16x16";
		public const string ArrangeInfrontoftext16x16 = "arrange_infrontoftext_16x16";
		public const string ArrangeInlinewithtext16x16 = "arrange_inlinewithtext_16x16";
		public const string ActionsInsert16x16 = "actions_insert_16x16";
		public const string ReportsInsertfooter16x16 = "reports_insertfooter_16x16";
		public const string ReportsInsertheader16x16 = "reports_insertheader_16x16";
		public const string PagesInsertpagebreak16x16 = "pages_insertpagebreak_16x16";
		public const string FilterInsertrangefilter16x16 = "filter_insertrangefilter_16x16";
		public const string SupportIssue16x16 = "support_issue_16x16";
		public const string FormatItalic16x16 = "format_italic_16x16";
		public const string SupportKnowledgebasearticle16x16 = "support_knowledgebasearticle_16x16";
		public const string ChartKpi16x16 = "chart_kpi_16x16";
		public const string MiscellaneousLanguage16x16 = "miscellaneous_language_16x16";
		public const string ArrowsLast16x16 = "arrows_last_16x16";
		public const string ChartLine16x16 = "chart_line_16x16";
		public const string FormatListbullets16x16 = "format_listbullets_16x16";
		public const string FormatListmultilevel16x16 = "format_listmultilevel_16x16";
		public const string FormatListnumbers16x16 = "format_listnumbers_16x16";
		public const string ActionsLoadfrom16x16 = "actions_loadfrom_16x16";
		public const string SetupLoadpagesetup16x16 = "setup_loadpagesetup_16x16";
		public const string MailMail16x16 = "mail_mail_16x16";
		public const string FilterMasterfilter16x16 = "filter_masterfilter_16x16";
		public const string ActionsMerge16x16 = "actions_merge_16x16";
		public const string SchedulingMonthview16x16 = "scheduling_monthview_16x16";
		public const string ArrangeMorelayoutoptions16x16 = "arrange_morelayoutoptions_16x16";
		public const string ArrowsMovedown16x16 = "arrows_movedown_16x16";
		public const string ArrowsMoveup16x16 = "arrows_moveup_16x16";
		public const string PagesMultiplepages16x16 = "pages_multiplepages_16x16";
		public const string NavigationNavigationbar16x16 = "navigation_navigationbar_16x16";
		public const string ActionsNew16x16 = "actions_new_16x16";
		public const string MailNewcontact16x16 = "mail_newcontact_16x16";
		public const string MailNewfeed16x16 = "mail_newfeed_16x16";
		public const string MailNewmail16x16 = "mail_newmail_16x16";
		public const string TasksNewtask16x16 = "tasks_newtask_16x16";
		public const string NavigationNext16x16 = "navigation_next_16x16";
		public const string ArrowsNext16x16 = "arrows_next_16x16";
		public const string ReportsNone16x16 = "reports_none_16x16";
		public const string ContentNotes16x16 = "content_notes_16x16";
		public const string ActionsOpen16x16 = "actions_open_16x16";
		public const string ChartOpenhighlowclosecandlestick16x16 = "chart_openhighlowclosecandlestick_16x16";
		public const string ChartOpenhighlowclosestock16x16 = "chart_openhighlowclosestock_16x16";
		public const string ProgrammingOperatingsyste16x16 = "programming_operatingsyste_16x16";
		public const string SupportPackageproduct16x16 = "support_packageproduct_16x16";
		public const string PagesPagemargins16x16 = "pages_pagemargins_16x16";
		public const string PagesPageorientation16x16 = "pages_pageorientation_16x16";
		public const string SetupPagesetup16x16 = "setup_pagesetup_16x16";
		public const string MiscellaneousPalette16x16 = "miscellaneous_palette_16x16";
		public const string PagesPapersize16x16 = "pages_papersize_16x16";
		public const string ReportsParameters16x16 = "reports_parameters_16x16";
		public const string EditPaste16x16 = "edit_paste_16x16";
		public const string FormatPictureshapefillcolor16x16 = "format_pictureshapefillcolor_16x16";
		public const string FormatPictureshapeoutlinecolor16x16 = "format_pictureshapeoutlinecolor_16x16";
		public const string ChartPie16x16 = "chart_pie_16x16";
		public const string ChartPielabelsdatalabels16x16 = "chart_pielabelsdatalabels_16x16";
		public const string ChartPielabelstooltips16x16 = "chart_pielabelstooltips_16x16";
		public const string ChartPiestyledonut16x16 = "chart_piestyledonut_16x16";
		public const string ChartPiestylepie16x16 = "chart_piestylepie_16x16";
		public const string GridPivot16x16 = "grid_pivot_16x16";
		public const string ChartPoint16x16 = "chart_point_16x16";
		public const string ArrowsPrev16x16 = "arrows_prev_16x16";
		public const string PrintPreview16x16 = "print_preview_16x16";
		public const string ChartPreviewchart16x16 = "chart_previewchart_16x16";
		public const string NavigationPrevious16x16 = "navigation_previous_16x16";
		public const string PrintPrint16x16 = "print_print_16x16";
		public const string PrintPrintdialog16x16 = "print_printdialog_16x16";
		public const string PrintPrintviapdf16x16 = "print_printviapdf_16x16";
		public const string SupportProduct16x16 = "support_product_16x16";
		public const string ProgrammingProgramminglanguage16x16 = "programming_programminglanguage_16x16";
		public const string ProgrammingProject16x16 = "programming_project_16x16";
		public const string ProgrammingProjectdirectory16x16 = "programming_projectdirectory_16x16";
		public const string ProgrammingProjectfile16x16 = "programming_projectfile_16x16";
		public const string SetupProperties16x16 = "setup_properties_16x16";
		public const string PeoplePublicfix16x16 = "people_publicfix_16x16";
		public const string MiscellaneousPublish16x16 = "miscellaneous_publish_16x16";
		public const string SupportQuestion16x16 = "support_question_16x16";
		public const string ChartRangearea16x16 = "chart_rangearea_16x16";
		public const string ChartRangebar16x16 = "chart_rangebar_16x16";
		/// <summary>
		/// actions_reading appears in the untagged 16x16 and 32x32 runs and in no tagged run.
		/// </summary>
		public const string ActionsReading16x16 = "actions_reading_16x16";
		public const string SchedulingRecurrence16x16 = "scheduling_recurrence_16x16";
		public const string HistoryRedo16x16 = "history_redo_16x16";
		public const string ActionsRefresh16x16 = "actions_refresh_16x16";
		public const string ActionsRefresh216x16 = "actions_refresh2_16x16";
		/// <summary>
		/// The untagged runs use actions_remove, while the office2013 runs use edit_remove.
		/// Changing only the tag of a value does not always give an existing key in another run.
		/// </summary>
		public const string ActionsRemove16x16 = "actions_remove_16x16";
		public const string ActionsRemoveitem16x16 = "actions_removeitem_16x16";
		public const string FormatReplace16x16 = "format_replace_16x16";
		public const string ReportsReport16x16 = "reports_report_16x16";
		public const string ActionsReset16x16 = "actions_reset_16x16";
		public const string PeopleRole16x16 = "people_role_16x16";
		public const string SaveSave16x16 = "save_save_16x16";
		public const string SaveSaveall16x16 = "save_saveall_16x16";
		public const string SaveSaveandclose16x16 = "save_saveandclose_16x16";
		public const string SaveSaveandnew16x16 = "save_saveandnew_16x16";
		public const string SaveSaveas16x16 = "save_saveas_16x16";
		public const string SaveSavedialog16x16 = "save_savedialog_16x16";
		public const string SetupSavepagesetup16x16 = "setup_savepagesetup_16x16";
		public const string SaveSaveto16x16 = "save_saveto_16x16";
		public const string ProgrammingScripts16x16 = "programming_scripts_16x16";
		/// <summary>
		/// This run has actions_selectall but no actions_select. The office2013 runs have both.
		/// </summary>
		public const string ActionsSelectall16x16 = "actions_selectall_16x16";
		public const string MailSend16x16 = "mail_send_16x16";
		public const string ArrangeSendbackward16x16 = "arrange_sendbackward_16x16";
		public const string ArrangeSendbehindtext16x16 = "arrange_sendbehindtext_16x16";
		public const string MailSendcsv16x16 = "mail_sendcsv_16x16";
		public const string MailSendimg16x16 = "mail_sendimg_16x16";
		public const string MailSendmht16x16 = "mail_sendmht_16x16";
		public const string MailSendpdf16x16 = "mail_sendpdf_16x16";
		public const string MailSendrtf16x16 = "mail_sendrtf_16x16";
		public const string ArrangeSendtoback16x16 = "arrange_sendtoback_16x16";
		public const string MailSendtxt16x16 = "mail_sendtxt_16x16";
		public const string MailSendxls16x16 = "mail_sendxls_16x16";
		public const string MailSendxlsx16x16 = "mail_sendxlsx_16x16";
		public const string ReportsSeparator16x16 = "reports_separator_16x16";
		public const string ActionsShow16x16 = "actions_show_16x16";
		public const string FormatShowhidden16x16 = "format_showhidden_16x16";
		public const string ProgrammingShowtestreport16x16 = "programming_showtestreport_16x16";
		public const string SchedulingShowworktimeonly16x16 = "scheduling_showworktimeonly_16x16";
		public const string ChartSidebysiderangebar16x16 = "chart_sidebysiderangebar_16x16";
		public const string SchedulingSnaptocells16x16 = "scheduling_snaptocells_16x16";
		public const string ProgrammingSolution16x16 = "programming_solution_16x16";
		public const string DataSortasc16x16 = "data_sortasc_16x16";
		public const string DataSortdesc16x16 = "data_sortdesc_16x16";
		public const string FormatSpellcheckasyoutype16x16 = "format_spellcheckasyoutype_16x16";
		public const string ChartSpline16x16 = "chart_spline_16x16";
		public const string ChartSplinearea16x16 = "chart_splinearea_16x16";
		public const string SchedulingSplitappointment16x16 = "scheduling_splitappointment_16x16";
		public const string ArrangeSqare16x16 = "arrange_sqare_16x16";
		public const string ActionsSqueeze16x16 = "actions_squeeze_16x16";
		public const string ChartStackedarea16x16 = "chart_stackedarea_16x16";
		public const string ChartStackedbar16x16 = "chart_stackedbar_16x16";
		public const string ChartStackedline16x16 = "chart_stackedline_16x16";
		public const string ChartStackedsplinearea16x16 = "chart_stackedsplinearea_16x16";
		public const string TasksStatus16x16 = "tasks_status_16x16";
		public const string ChartSteparea16x16 = "chart_steparea_16x16";
		public const string ChartStepline16x16 = "chart_stepline_16x16";
		public const string ActionsStretch16x16 = "actions_stretch_16x16";
		public const string FormatStrikeout16x16 = "format_strikeout_16x16";
		public const string FormatStrikeoutdouble16x16 = "format_strikeoutdouble_16x16";
		public const string FormatSubscript16x16 = "format_subscript_16x16";
		public const string SupportSuggestion16x16 = "support_suggestion_16x16";
		public const string DataSummary16x16 = "data_summary_16x16";
		public const string FormatSuperscript16x16 = "format_superscript_16x16";
		public const string SchedulingSwitchtimescalesto16x16 = "scheduling_switchtimescalesto_16x16";
		public const string ProgrammingTag16x16 = "programming_tag_16x16";
		public const string TasksTask16x16 = "tasks_task_16x16";
		public const string PeopleTeam16x16 = "people_team_16x16";
		public const string ProgrammingTechnology16x16 = "programming_technology_16x16";
		public const string SupportTemplate16x16 = "support_template_16x16";
		public const string ContentTextbox16x16 = "content_textbox_16x16";
		public const string ArrangeThrough16x16 = "arrange_through_16x16";
		public const string ArrangeTight16x16 = "arrange_tight_16x16";
		public const string SchedulingTime16x16 = "scheduling_time_16x16";
		public const string SchedulingTimelineview16x16 = "scheduling_timelineview_16x16";
		public const string SchedulingToday16x16 = "scheduling_today_16x16";
		public const string ArrangeTopandbuttom16x16 = "arrange_topandbuttom_16x16";
		public const string FormatUnderline16x16 = "format_underline_16x16";
		public const string FormatUnderlinedouble16x16 = "format_underlinedouble_16x16";
		public const string FormatUnderlineword16x16 = "format_underlineword_16x16";
		public const string HistoryUndo16x16 = "history_undo_16x16";
		public const string NavigationUp16x16 = "navigation_up_16x16";
		public const string PeopleUsergroup16x16 = "people_usergroup_16x16";
		public const string ProgrammingVb16x16 = "programming_vb_16x16";
		public const string SupportVersion16x16 = "support_version_16x16";
		public const string MiscellaneousVideo16x16 = "miscellaneous_video_16x16";
		public const string MiscellaneousViewonweb16x16 = "miscellaneous_viewonweb_16x16";
		public const string ContentWatermark16x16 = "content_watermark_16x16";
		public const string SchedulingWeekend16x16 = "scheduling_weekend_16x16";
		public const string SchedulingWeekview16x16 = "scheduling_weekview_16x16";
		public const string MiscellaneousWindows16x16 = "miscellaneous_windows_16x16";
		public const string ArrangeWithtextwrappingBottomcenter16x16 = "arrange_withtextwrapping_bottomcenter_16x16";
		public const string ArrangeWithtextwrappingBottomleft16x16 = "arrange_withtextwrapping_bottomleft_16x16";
		public const string ArrangeWithtextwrappingBottomright16x16 = "arrange_withtextwrapping_bottomright_16x16";
		public const string ArrangeWithtextwrappingCentercenter16x16 = "arrange_withtextwrapping_centercenter_16x16";
		public const string ArrangeWithtextwrappingCenterleft16x16 = "arrange_withtextwrapping_centerleft_16x16";
		public const string ArrangeWithtextwrappingCenterright16x16 = "arrange_withtextwrapping_centerright_16x16";
		public const string ArrangeWithtextwrappingTopcenter16x16 = "arrange_withtextwrapping_topcenter_16x16";
		public const string ArrangeWithtextwrappingTopleft16x16 = "arrange_withtextwrapping_topleft_16x16";
		public const string ArrangeWithtextwrappingTopright16x16 = "arrange_withtextwrapping_topright_16x16";
		public const string MiscellaneousWizard16x16 = "miscellaneous_wizard_16x16";
		public const string SchedulingWorkweekview16x16 = "scheduling_workweekview_16x16";
		public const string ArrangeWraptext16x16 = "arrange_wraptext_16x16";
		/// <summary>
		/// zoom_zoom, zoom_zoom100 and zoom_zoom2 are three separate keys. In the field names the
		/// digits run into the size, as in ZoomZoom10016x16 and ZoomZoom216x16.
		/// </summary>
		public const string ZoomZoom16x16 = "zoom_zoom_16x16";
		public const string ZoomZoom10016x16 = "zoom_zoom100_16x16";
		public const string ZoomZoom216x16 = "zoom_zoom2_16x16";
		public const string ZoomZoomin16x16 = "zoom_zoomin_16x16";
		public const string ZoomZoomout16x16 = "zoom_zoomout_16x16";
		/// <summary>
		/// Sixth run: 16x16 values tagged gray. Its name list differs more from the others than the
		/// rest do. It adds other_, help_ and page_ keys, such as other_all_borders, help_content
		/// and page_documentmap. It leaves out many of the chart, report and support keys found in
		/// the untagged runs.
		/// </summary>
		public const string ActionsAdd16x16gray = "actions_add_16x16gray";
		public const string ActionsAdditem16x16gray = "actions_additem_16x16gray";
		public const string DataAddnewdatasource16x16gray = "data_addnewdatasource_16x16gray";
		public const string OtherAddtext16x16gray = "other_addtext_16x16gray";
		public const string FormatAligncenter16x16gray = "format_aligncenter_16x16gray";
		public const string AlignmentAlignhorizontalbottom16x16gray = "alignment_alignhorizontalbottom_16x16gray";
		public const string AlignmentAlignhorizontalcenter16x16gray = "alignment_alignhorizontalcenter_16x16gray";
		public const string AlignmentAlignhorizontaltop16x16gray = "alignment_alignhorizontaltop_16x16gray";
		public const string FormatAlignjustify16x16gray = "format_alignjustify_16x16gray";
		public const string FormatAlignleft16x16gray = "format_alignleft_16x16gray";
		/// <summary>
		/// The alignment position is its own word: "other_alignment_centerbottom_16x16gray" has
		/// three words before the size, and the field name joins them as
		/// OtherAlignmentCenterbottom.
		/// </summary>
		public const string OtherAlignmentCenterbottom16x16gray = "other_alignment_centerbottom_16x16gray";
		public const string OtherAlignmentCentercenter16x16gray = "other_alignment_centercenter_16x16gray";
		public const string OtherAlignmentCentertop16x16gray = "other_alignment_centertop_16x16gray";
		public const string OtherAlignmentLeftbuttom16x16gray = "other_alignment_leftbuttom_16x16gray";
		public const string OtherAlignmentLeftcenter16x16gray = "other_alignment_leftcenter_16x16gray";
		public const string OtherAlignmentLefttop16x16gray = "other_alignment_lefttop_16x16gray";
		public const string OtherAlignmentRightbottom16x16gray = "other_alignment_rightbottom_16x16gray";
		public const string OtherAlignmentRightcenter16x16gray = "other_alignment_rightcenter_16x16gray";
		public const string OtherAlignmentRighttop16x16gray = "other_alignment_righttop_16x16gray";
		public const string FormatAlignright16x16gray = "format_alignright_16x16gray";
		public const string AlignmentAlignverticalcenter16x16gray = "alignment_alignverticalcenter_16x16gray";
		public const string AlignmentAlignverticalleft16x16gray = "alignment_alignverticalleft_16x16gray";
		public const string AlignmentAlignverticalright16x16gray = "alignment_alignverticalright_16x16gray";
		/// <summary>
		/// Here underscores fall inside the name, "all_borders". The field name drops them and
		/// capitalizes each word (OtherAllBorders), the same treatment the category boundary gets.
		/// </summary>
		public const string OtherAllBorders16x16gray = "other_all_borders_16x16gray";
		public const string ActionsApply16x16gray = "actions_apply_16x16gray";
		public const string MailAttach16x16gray = "mail_attach_16x16gray";
		public const string MailAttachmentobject16x16gray = "mail_attachmentobject_16x16gray";
		public const string OtherAutofit16x16gray = "other_autofit_16x16gray";
		public const string OtherAutofitWindow16x16gray = "other_autofit_window_16x16gray";
		public const string NavigationBackward16x16gray = "navigation_backward_16x16gray";
		public const string ArrangeBehindtext16x16gray = "arrange_behindtext_16x16gray";
		public const string FormatBold16x16gray = "format_bold_16x16gray";
		public const string OtherBookmark16x16gray = "other_bookmark_16x16gray";
		public const string OtherBottomBorder16x16gray = "other_bottom_border_16x16gray";
		public const string OtherBreaksColumn16x16gray = "other_breaks_column_16x16gray";
		public const string OtherBreaksContinuous16x16gray = "other_breaks_continuous_16x16gray";
		public const string OtherBreaksEvenpage16x16gray = "other_breaks_evenpage_16x16gray";
		public const string OtherBreaksNextpage16x16gray = "other_breaks_nextpage_16x16gray";
		public const string OtherBreaksOddpage16x16gray = "other_breaks_oddpage_16x16gray";
		public const string ArrangeBringforward16x16gray = "arrange_bringforward_16x16gray";
		public const string ArrangeBringtofront16x16gray = "arrange_bringtofront_16x16gray";
		public const string ArrangeBringtofrontoftext16x16gray = "arrange_bringtofrontoftext_16x16gray";
		public const string ActionsCancel16x16gray = "actions_cancel_16x16gray";
		public const string SchedulingCellsautoheight16x16gray = "scheduling_cellsautoheight_16x16gray";
		public const string FormatChangetextcase16x16gray = "format_changetextcase_16x16gray";
		public const string ChartChart16x16gray = "chart_chart_16x16gray";
		public const string ActionsClear16x16gray = "actions_clear_16x16gray";
		public const string ActionsClearformatting16x16gray = "actions_clearformatting_16x16gray";
		public const string ActionsClose16x16gray = "actions_close_16x16gray";
		public const string FormatColumns16x16gray = "format_columns_16x16gray";
		public const string OtherColumnsleft16x16gray = "other_columnsleft_16x16gray";
		public const string OtherColumnsone16x16gray = "other_columnsone_16x16gray";
		public const string OtherColumnsright16x16gray = "other_columnsright_16x16gray";
		public const string OtherColumnsthree16x16gray = "other_columnsthree_16x16gray";
		public const string OtherColumnstwo16x16gray = "other_columnstwo_16x16gray";
		public const string SchedulingCompressweekend16x16gray = "scheduling_compressweekend_16x16gray";
		/// <summary>
		/// The gray runs use the help category for content, index and info. The untagged and
		/// office2013 runs keep index and info under support, for example "support_index_16x16".
		/// </summary>
		public const string HelpContent16x16gray = "help_content_16x16gray";
		public const string EditCopy16x16gray = "edit_copy_16x16gray";
		public const string MiscellaneousCube16x16gray = "miscellaneous_cube_16x16gray";
		public const string MiscellaneousCurrency16x16gray = "miscellaneous_currency_16x16gray";
		public const string EditCustomization16x16gray = "edit_customization_16x16gray";
		public const string GridCustomizegrid16x16gray = "grid_customizegrid_16x16gray";
		public const string OtherCustomizemergefield16x16gray = "other_customizemergefield_16x16gray";
		public const string EditCut16x16gray = "edit_cut_16x16gray";
		public const string SchedulingDayview16x16gray = "scheduling_dayview_16x16gray";
		public const string EditDelete16x16gray = "edit_delete_16x16gray";
		public const string ActionsDelete16x16gray = "actions_delete_16x16gray";
		public const string OtherDeleteHyperlink16x16gray = "other_delete_hyperlink_16x16gray";
		public const string OtherDeletecells16x16gray = "other_deletecells_16x16gray";
		public const string OtherDeletecolumn16x16gray = "other_deletecolumn_16x16gray";
		public const string DataDeletedatasource16x16gray = "data_deletedatasource_16x16gray";
		public const string ActionsDeleteitem16x16gray = "actions_deleteitem_16x16gray";
		public const string OtherDeleterows16x16gray = "other_deleterows_16x16gray";
		public const string OtherDeletetable16x16gray = "other_deletetable_16x16gray";
		public const string OtherDiagonalDownBorder16x16gray = "other_diagonal_down_border_16x16gray";
		public const string OtherDiagonalUpBorder16x16gray = "other_diagonal_up_border_16x16gray";
		public const string OtherDifferentfirstpage16x16gray = "other_differentfirstpage_16x16gray";
		/// <summary>
		/// documentmap is filed under page in the gray runs but under navigation in the untagged
		/// and office2013 runs ("navigation_documentmap_16x16"). The category is part of the key,
		/// so the two do not match.
		/// </summary>
		public const string PageDocumentmap16x16gray = "page_documentmap_16x16gray";
		public const string ArrowsDoublefirst16x16gray = "arrows_doublefirst_16x16gray";
		public const string ArrowsDoublelast16x16gray = "arrows_doublelast_16x16gray";
		public const string ArrowsDoublenext16x16gray = "arrows_doublenext_16x16gray";
		public const string ArrowsDoubleprev16x16gray = "arrows_doubleprev_16x16gray";
		public const string EditEdit16x16gray = "edit_edit_16x16gray";
		public const string DataEditdatasource16x16gray = "data_editdatasource_16x16gray";
		public const string PageEditpagehf16x16gray = "page_editpagehf_16x16gray";
		public const string ArrangeEditwrappoints16x16gray = "arrange_editwrappoints_16x16gray";
		public const string OtherEmptyshoppingcart16x16gray = "other_emptyshoppingcart_16x16gray";
		/// <summary>
		/// The gray export keys start at export_exportfile; there is no export_export in this run.
		/// </summary>
		public const string ExportExportfile16x16gray = "export_exportfile_16x16gray";
		public const string ExportExporttocsv16x16gray = "export_exporttocsv_16x16gray";
		public const string ExportExporttodoc16x16gray = "export_exporttodoc_16x16gray";
		public const string ExportExporttodocx16x16gray = "export_exporttodocx_16x16gray";
		public const string ExportExporttoepub16x16gray = "export_exporttoepub_16x16gray";
		public const string ExportExporttohtml16x16gray = "export_exporttohtml_16x16gray";
		public const string ExportExporttoimg16x16gray = "export_exporttoimg_16x16gray";
		public const string ExportExporttomht16x16gray = "export_exporttomht_16x16gray";
		public const string ExportExporttoodt16x16gray = "export_exporttoodt_16x16gray";
		public const string ExportExporttopdf16x16gray = "export_exporttopdf_16x16gray";
		public const string ExportExporttortf16x16gray = "export_exporttortf_16x16gray";
		public const string ExportExporttotxt16x16gray = "export_exporttotxt_16x16gray";
		public const string ExportExporttoxls16x16gray = "export_exporttoxls_16x16gray";
		public const string ExportExporttoxlsx16x16gray = "export_exporttoxlsx_16x16gray";
		public const string ExportExporttoxml16x16gray = "export_exporttoxml_16x16gray";
		public const string ExportExporttoxps16x16gray = "export_exporttoxps_16x16gray";
		public const string EditFillbackground16x16gray = "edit_fillbackground_16x16gray";
		public const string FilterFilter16x16gray = "filter_filter_16x16gray";
		public const string FindFind16x16gray = "find_find_16x16gray";
		public const string ArrowsFirst16x16gray = "arrows_first_16x16gray";
		public const string OtherFixedColumnWidth16x16gray = "other_fixed_column_width_16x16gray";
		public const string FormatFont16x16gray = "format_font_16x16gray";
		public const string FormatFontcolor16x16gray = "format_fontcolor_16x16gray";
		public const string FormatFontsize16x16gray = "format_fontsize_16x16gray";
		public const string FormatFontsizedecrease16x16gray = "format_fontsizedecrease_16x16gray";
		public const string FormatFontsizeincrease16x16gray = "format_fontsizeincrease_16x16gray";
		public const string NavigationForward16x16gray = "navigation_forward_16x16gray";
		public const string OtherFullshoppingcart16x16gray = "other_fullshoppingcart_16x16gray";
		public const string FormatHighlight16x16gray = "format_highlight_16x16gray";
		public const string NavigationHome16x16gray = "navigation_home_16x16gray";
		public const string OtherHyperlink16x16gray = "other_hyperlink_16x16gray";
		public const string FormatIndentdecrease16x16gray = "format_indentdecrease_16x16gray";
		public const string FormatIndentincrease16x16gray = "format_indentincrease_16x16gray";
		public const string HelpIndex16x16gray = "help_index_16x16gray";
		public const string HelpInfo16x16gray = "help_info_16x16gray";
		public const string ArrangeInfrontoftext16x16gray = "arrange_infrontoftext_16x16gray";
		public const string ArrangeInlinewithtext16x16gray = "arrange_inlinewithtext_16x16gray";
		public const string EditInsertimage16x16gray = "edit_insertimage_16x16gray";
		public const string PageInsertpagebreaks16x16gray = "page_insertpagebreaks_16x16gray";
		public const string OtherInsideBorders16x16gray = "other_inside_borders_16x16gray";
		public const string OtherInsideHorizontalBorder16x16gray = "other_inside_horizontal_border_16x16gray";
		public const string OtherInsideVerticalBorder16x16gray = "other_inside_vertical_border_16x16gray";
		public const string FormatItalic16x16gray = "format_italic_16x16gray";
		public const string SchedulingLabel16x16gray = "scheduling_label_16x16gray";
		public const string ArrowsLast16x16gray = "arrows_last_16x16gray";
		public const string OtherLeftBorder16x16gray = "other_left_border_16x16gray";
		public const string OtherLinespacing16x16gray = "other_linespacing_16x16gray";
		public const string OtherLinespacing216x16gray = "other_linespacing2_16x16gray";
		public const string FormatListbullets16x16gray = "format_listbullets_16x16gray";
		public const string FormatListmultilevel16x16gray = "format_listmultilevel_16x16gray";
		public const string FormatListnumbers16x16gray = "format_listnumbers_16x16gray";
		public const string OtherMarginsmoderate16x16gray = "other_marginsmoderate_16x16gray";
		public const string OtherMarginsnarrow16x16gray = "other_marginsnarrow_16x16gray";
		public const string OtherMarginsnormal16x16gray = "other_marginsnormal_16x16gray";
		public const string OtherMarginswide16x16gray = "other_marginswide_16x16gray";
		public const string SchedulingMonthview16x16gray = "scheduling_monthview_16x16gray";
		public const string ArrangeMorelayoutoptions16x16gray = "arrange_morelayoutoptions_16x16gray";
		public const string PageMultiplepages16x16gray = "page_multiplepages_16x16gray";
		public const string NavigationNavigationbar16x16gray = "navigation_navigationbar_16x16gray";
		/// <summary>
		/// edit_new and actions_new (next line) are both present in the gray runs and differ only
		/// by category.
		/// </summary>
		public const string EditNew16x16gray = "edit_new_16x16gray";
		public const string ActionsNew16x16gray = "actions_new_16x16gray";
		/// <summary>
		/// miscellaneous_newwizard is in the 16x16 gray run only. The 32x32 gray run goes from
		/// actions_new straight to arrows_next.
		/// </summary>
		public const string MiscellaneousNewwizard16x16gray = "miscellaneous_newwizard_16x16gray";
		public const string ArrowsNext16x16gray = "arrows_next_16x16gray";
		public const string NavigationNext16x16gray = "navigation_next_16x16gray";
		public const string OtherNoBorder16x16gray = "other_no_border_16x16gray";
		public const string ActionsOpen16x16gray = "actions_open_16x16gray";
		public const string ActionsOpenfile16x16gray = "actions_openfile_16x16gray";
		public const string OtherOutsideBorders16x16gray = "other_outside_borders_16x16gray";
		public const string PagePagemargins16x16gray = "page_pagemargins_16x16gray";
		/// <summary>
		/// As in the other 16x16 runs, only the general orientation key is here.
		/// page_pageorientationlandscape and page_pageorientationportrait exist in the 32x32 gray
		/// run.
		/// </summary>
		public const string PagePageorientation16x16gray = "page_pageorientation_16x16gray";
		public const string PagePapersize16x16gray = "page_papersize_16x16gray";
		public const string PageParameters16x16gray = "page_parameters_16x16gray";
		public const string EditPaste16x16gray = "edit_paste_16x16gray";
		public const string ChartPie16x16gray = "chart_pie_16x16gray";
		public const string ArrowsPrev16x16gray = "arrows_prev_16x16gray";
		public const string PrintPreview16x16gray = "print_preview_16x16gray";
		public const string PrintPreviewchart16x16gray = "print_previewchart_16x16gray";
		public const string NavigationPrevious16x16gray = "navigation_previous_16x16gray";
		public const string PrintPrint16x16gray = "print_print_16x16gray";
		public const string PrintPrintdialog16x16gray = "print_printdialog_16x16gray";
		public const string OtherProtectdocument16x16gray = "other_protectdocument_16x16gray";
		public const string SchedulingRecurrence16x16gray = "scheduling_recurrence_16x16gray";
		public const string HistoryRedo16x16gray = "history_redo_16x16gray";
		public const string ActionsRefresh16x16gray = "actions_refresh_16x16gray";
		public const string EditRemove16x16gray = "edit_remove_16x16gray";
		public const string FormatReplace16x16gray = "format_replace_16x16gray";
		public const string ActionsReset16x16gray = "actions_reset_16x16gray";
		public const string OtherRightBorder16x16gray = "other_right_border_16x16gray";
		public const string OtherRulerhorizontal16x16gray = "other_rulerhorizontal_16x16gray";
		public const string OtherRulervertical16x16gray = "other_rulervertical_16x16gray";
		public const string SaveSave16x16gray = "save_save_16x16gray";
		public const string SaveSaveall16x16gray = "save_saveall_16x16gray";
		public const string SaveSaveandclose16x16gray = "save_saveandclose_16x16gray";
		public const string SaveSaveandnew16x16gray = "save_saveandnew_16x16gray";
		public const string SaveSaveas16x16gray = "save_saveas_16x16gray";
		public const string SaveSavedialog16x16gray = "save_savedialog_16x16gray";
		public const string OtherSelect16x16gray = "other_select_16x16gray";
		public const string OtherSelecttable16x16gray = "other_selecttable_16x16gray";
		public const string OtherSelecttablecell16x16gray = "other_selecttablecell_16x16gray";
		public const string OtherSelecttablecolumn16x16gray = "other_selecttablecolumn_16x16gray";
		public const string OtherSelecttablerow16x16gray = "other_selecttablerow_16x16gray";
		public const string ArrangeSendbackward16x16gray = "arrange_sendbackward_16x16gray";
		public const string ArrangeSendbehindtext16x16gray = "arrange_sendbehindtext_16x16gray";
		public const string MailSendcsv16x16gray = "mail_sendcsv_16x16gray";
		public const string MailSendfile16x16gray = "mail_sendfile_16x16gray";
		public const string MailSendimg16x16gray = "mail_sendimg_16x16gray";
		public const string MailSendmht16x16gray = "mail_sendmht_16x16gray";
		public const string MailSendpdf16x16gray = "mail_sendpdf_16x16gray";
		public const string MailSendrtf16x16gray = "mail_sendrtf_16x16gray";
		public const string ArrangeSendtoback16x16gray = "arrange_sendtoback_16x16gray";
		public const string MailSendtxt16x16gray = "mail_sendtxt_16x16gray";
		public const string MailSendxls16x16gray = "mail_sendxls_16x16gray";
		public const string MailSendxlsx16x16gray = "mail_sendxlsx_16x16gray";
		public const string OtherShoppingcart16x16gray = "other_shoppingcart_16x16gray";
		public const string ActionsShow16x16gray = "actions_show_16x16gray";
		public const string FormatShowhidden16x16gray = "format_showhidden_16x16gray";
		public const string SchedulingShowworktimeonly16x16gray = "scheduling_showworktimeonly_16x16gray";
		public const string SchedulingSnaptocells16x16gray = "scheduling_snaptocells_16x16gray";
		public const string DataSortasc16x16gray = "data_sortasc_16x16gray";
		public const string DataSortdesc16x16gray = "data_sortdesc_16x16gray";
		public const string FormatSpellcheck16x16gray = "format_spellcheck_16x16gray";
		public const string FormatSpellcheckasyoutype16x16gray = "format_spellcheckasyoutype_16x16gray";
		public const string SchedulingSplitappointment16x16gray = "scheduling_splitappointment_16x16gray";
		public const string ArrangeSqare16x16gray = "arrange_sqare_16x16gray";
		public const string ActionsSqueeze16x16gray = "actions_squeeze_16x16gray";
		/// <summary>
		/// status is filed under scheduling in the gray runs but under tasks in the office2013 and
		/// untagged runs ("tasks_status_16x16").
		/// </summary>
		public const string SchedulingStatus16x16gray = "scheduling_status_16x16gray";
		public const string ActionsStretch16x16gray = "actions_stretch_16x16gray";
		public const string FormatStrikeout16x16gray = "format_strikeout_16x16gray";
		public const string FormatStrikeoutdouble16x16gray = "format_strikeoutdouble_16x16gray";
		public const string FormatSubscript16x16gray = "format_subscript_16x16gray";
		public const string DataSummary16x16gray = "data_summary_16x16gray";
		public const string FormatSuperscript16x16gray = "format_superscript_16x16gray";
		public const string SchedulingSwitchtimescalesto16x16gray = "scheduling_switchtimescalesto_16x16gray";
		public const string FormatSymbol16x16gray = "format_symbol_16x16gray";
		public const string OtherTable16x16gray = "other_table_16x16gray";
		public const string OtherTablecellmargins16x16gray = "other_tablecellmargins_16x16gray";
		public const string OtherTableofcontents16x16gray = "other_tableofcontents_16x16gray";
		public const string ArrangeThrough16x16gray = "arrange_through_16x16gray";
		public const string ArrangeTight16x16gray = "arrange_tight_16x16gray";
		public const string SchedulingTimelineview16x16gray = "scheduling_timelineview_16x16gray";
		public const string SchedulingToday16x16gray = "scheduling_today_16x16gray";
		public const string OtherTopBorder16x16gray = "other_top_border_16x16gray";
		public const string ArrangeTopandbuttom16x16gray = "arrange_topandbuttom_16x16gray";
		public const string FormatUnderline16x16gray = "format_underline_16x16gray";
		public const string FormatUnderlinedouble16x16gray = "format_underlinedouble_16x16gray";
		public const string FormatUnderlineword16x16gray = "format_underlineword_16x16gray";
		public const string HistoryUndo16x16gray = "history_undo_16x16gray";
		public const string OtherUnprotectdocument16x16gray = "other_unprotectdocument_16x16gray";
		public const string NavigationUp16x16gray = "navigation_up_16x16gray";
		public const string OtherUpdatetable16x16gray = "other_updatetable_16x16gray";
		public const string OtherViewgridlines16x16gray = "other_viewgridlines_16x16gray";
		public const string SchedulingWeekview16x16gray = "scheduling_weekview_16x16gray";
		/// <summary>
		/// The 16x16 gray run has eight withtextwrapping keys and no centercenter entry; the list
		/// goes from bottomright to centerleft. The 32x32 gray run includes
		/// arrange_withtextwrapping_centercenter_32x32gray.
		/// </summary>
		public const string ArrangeWithtextwrappingBottomcenter16x16gray = "arrange_withtextwrapping_bottomcenter_16x16gray";
		public const string ArrangeWithtextwrappingBottomleft16x16gray = "arrange_withtextwrapping_bottomleft_16x16gray";
		public const string ArrangeWithtextwrappingBottomright16x16gray = "arrange_withtextwrapping_bottomright_16x16gray";
		public const string ArrangeWithtextwrappingCenterleft16x16gray = "arrange_withtextwrapping_centerleft_16x16gray";
		public const string ArrangeWithtextwrappingCenterright16x16gray = "arrange_withtextwrapping_centerright_16x16gray";
		public const string ArrangeWithtextwrappingTopcenter16x16gray = "arrange_withtextwrapping_topcenter_16x16gray";
		public const string ArrangeWithtextwrappingTopleft16x16gray = "arrange_withtextwrapping_topleft_16x16gray";
		public const string ArrangeWithtextwrappingTopright16x16gray = "arrange_withtextwrapping_topright_16x16gray";
		public const string SchedulingWorkweekview16x16gray = "scheduling_workweekview_16x16gray";
		public const string ArrangeWraptext16x16gray = "arrange_wraptext_16x16gray";
		public const string ZoomZoom16x16gray = "zoom_zoom_16x16gray";
		public const string ZoomZoom10016x16gray = "zoom_zoom100_16x16gray";
		public const string ZoomZoom216x16gray = "zoom_zoom2_16x16gray";
		public const string ZoomZoomin16x16gray = "zoom_zoomin_16x16gray";
		public const string ZoomZoomout16x16gray = "zoom_zoomout_16x16gray";
		/// <summary>
		/// Seventh run: the untagged names at 32x32, with values ending at 32x32, as in
		/// "actions_add_32x32". Like its 16x16 counterpart, it has no set tag after the size.
		/// </summary>
		public const string ActionsAdd32x32 = "actions_add_32x32";
		public const string ActionsAddfile32x32 = "actions_addfile_32x32";
		public const string ReportsAddfooter32x32 = "reports_addfooter_32x32";
		public const string ReportsAddgroupfooter32x32 = "reports_addgroupfooter_32x32";
		public const string ReportsAddgroupheader32x32 = "reports_addgroupheader_32x32";
		public const string ReportsAddheader32x32 = "reports_addheader_32x32";
		public const string ActionsAdditem32x32 = "actions_additem_32x32";
		public const string DataAddnewdatasource32x32 = "data_addnewdatasource_32x32";
		public const string FormatAligncenter32x32 = "format_aligncenter_32x32";
		public const string AlignmentAlignhorizontalbottom32x32 = "alignment_alignhorizontalbottom_32x32";
		public const string AlignmentAlignhorizontalbottom232x32 = "alignment_alignhorizontalbottom2_32x32";
		public const string AlignmentAlignhorizontalcenter32x32 = "alignment_alignhorizontalcenter_32x32";
		public const string AlignmentAlignhorizontalcenter232x32 = "alignment_alignhorizontalcenter2_32x32";
		public const string AlignmentAlignhorizontaltop32x32 = "alignment_alignhorizontaltop_32x32";
		public const string AlignmentAlignhorizontaltop232x32 = "alignment_alignhorizontaltop2_32x32";
		public const string FormatAlignjustify32x32 = "format_alignjustify_32x32";
		public const string FormatAlignleft32x32 = "format_alignleft_32x32";
		public const string FormatAlignright32x32 = "format_alignright_32x32";
		public const string AlignmentAlignverticalcenter32x32 = "alignment_alignverticalcenter_32x32";
		public const string AlignmentAlignverticalcenter232x32 = "alignment_alignverticalcenter2_32x32";
		public const string AlignmentAlignverticalleft32x32 = "alignment_alignverticalleft_32x32";
		public const string AlignmentAlignverticalleft232x32 = "alignment_alignverticalleft2_32x32";
		public const string AlignmentAlignverticalright32x32 = "alignment_alignverticalright_32x32";
		public const string AlignmentAlignverticalright232x32 = "alignment_alignverticalright2_32x32";
		public const string MailAnnouncement32x32 = "mail_announcement_32x32";
		public const string ActionsApply32x32 = "actions_apply_32x32";
		public const string ChartArea32x32 = "chart_area_32x32";
		public const string SupportArticle32x32 = "support_article_32x32";
		public const string PeopleAssignto32x32 = "people_assignto_32x32";
		public const string PeopleAssigntome32x32 = "people_assigntome_32x32";
		public const string MailAttach32x32 = "mail_attach_32x32";
		public const string MailAttachment32x32 = "mail_attachment_32x32";
		public const string NavigationBackward32x32 = "navigation_backward_32x32";
		public const string ChartBar32x32 = "chart_bar_32x32";
		public const string ContentBarcode32x32 = "content_barcode_32x32";
		public const string ArrangeBehindtext32x32 = "arrange_behindtext_32x32";
		public const string FormatBold32x32 = "format_bold_32x32";
		public const string SupportBreakingchange32x32 = "support_breakingchange_32x32";
		public const string ArrangeBringforward32x32 = "arrange_bringforward_32x32";
		public const string ArrangeBringtofront32x32 = "arrange_bringtofront_32x32";
		public const string ArrangeBringtofrontoftext32x32 = "arrange_bringtofrontoftext_32x32";
		public const string ChartBubble32x32 = "chart_bubble_32x32";
		public const string ProgrammingBugreport32x32 = "programming_bugreport_32x32";
		public const string ProgrammingBuild32x32 = "programming_build_32x32";
		public const string SchedulingCalendar32x32 = "scheduling_calendar_32x32";
		public const string ActionsCancel32x32 = "actions_cancel_32x32";
		public const string GridCards32x32 = "grid_cards_32x32";
		public const string SchedulingCellsautoheight32x32 = "scheduling_cellsautoheight_32x32";
		public const string FormatChangefontstyle32x32 = "format_changefontstyle_32x32";
		public const string ChartChart32x32 = "chart_chart_32x32";
		public const string ChartChartsrotate32x32 = "chart_chartsrotate_32x32";
		public const string ChartChartsshowlegend32x32 = "chart_chartsshowlegend_32x32";
		public const string ChartChartyaxissettings32x32 = "chart_chartyaxissettings_32x32";
		public const string ContentCheckbox32x32 = "content_checkbox_32x32";
		public const string ActionsClear32x32 = "actions_clear_32x32";
		public const string FilterClearfilter32x32 = "filter_clearfilter_32x32";
		public const string ActionsClearformatting32x32 = "actions_clearformatting_32x32";
		public const string ActionsClip32x32 = "actions_clip_32x32";
		public const string ActionsClose32x32 = "actions_close_32x32";
		public const string MiscellaneousColors32x32 = "miscellaneous_colors_32x32";
		public const string FormatColumns32x32 = "format_columns_32x32";
		public const string MiscellaneousComment32x32 = "miscellaneous_comment_32x32";
		public const string MailContact32x32 = "mail_contact_32x32";
		public const string MiscellaneousContent32x32 = "miscellaneous_content_32x32";
		public const string AlignmentContentarrangeincolums32x32 = "alignment_contentarrangeincolums_32x32";
		public const string AlignmentContentarrangeinrows32x32 = "alignment_contentarrangeinrows_32x32";
		public const string AlignmentContentautoarrange32x32 = "alignment_contentautoarrange_32x32";
		public const string ActionsConvert32x32 = "actions_convert_32x32";
		public const string ReportsConverttoparagraphs32x32 = "reports_converttoparagraphs_32x32";
		public const string EditCopy32x32 = "edit_copy_32x32";
		public const string MiscellaneousCountry32x32 = "miscellaneous_country_32x32";
		public const string FilterCrossdatasourcefiltering32x32 = "filter_crossdatasourcefiltering_32x32";
		public const string ProgrammingCsharp32x32 = "programming_csharp_32x32";
		public const string MiscellaneousCurrency32x32 = "miscellaneous_currency_32x32";
		public const string PeopleCustomer32x32 = "people_customer_32x32";
		public const string EditCustomization32x32 = "edit_customization_32x32";
		public const string GridCustomizegrid32x32 = "grid_customizegrid_32x32";
		public const string EditCut32x32 = "edit_cut_32x32";
		public const string DataDatabase32x32 = "data_database_32x32";
		public const string SchedulingDayview32x32 = "scheduling_dayview_32x32";
		public const string EditDelete32x32 = "edit_delete_32x32";
		public const string DataDeletedatasource32x32 = "data_deletedatasource_32x32";
		public const string ReportsDeletefooter32x32 = "reports_deletefooter_32x32";
		public const string ReportsDeletegroupfooter32x32 = "reports_deletegroupfooter_32x32";
		public const string ReportsDeletegroupheader32x32 = "reports_deletegroupheader_32x32";
		public const string ReportsDeleteheader32x32 = "reports_deleteheader_32x32";
		public const string ActionsDeletelist32x32 = "actions_deletelist_32x32";
		public const string ActionsDeletelist232x32 = "actions_deletelist2_32x32";
		public const string MiscellaneousDesign32x32 = "miscellaneous_design_32x32";
		public const string NavigationDocumentmap32x32 = "navigation_documentmap_32x32";
		public const string ArrowsDoublefirst32x32 = "arrows_doublefirst_32x32";
		public const string ArrowsDoublelast32x32 = "arrows_doublelast_32x32";
		public const string ArrowsDoublenext32x32 = "arrows_doublenext_32x32";
		public const string ArrowsDoubleprev32x32 = "arrows_doubleprev_32x32";
		public const string ActionsDownload32x32 = "actions_download_32x32";
		public const string ChartDrilldown32x32 = "chart_drilldown_32x32";
		public const string ChartDrilldownonargumentsChart32x32 = "chart_drilldownonarguments_chart_32x32";
		public const string ChartDrilldownonargumentsPie32x32 = "chart_drilldownonarguments_pie_32x32";
		public const string ChartDrilldownonseriesChart32x32 = "chart_drilldownonseries_chart_32x32";
		public const string ChartDrilldownonseriesPie32x32 = "chart_drilldownonseries_pie_32x32";
		public const string EditEdit32x32 = "edit_edit_32x32";
		public const string MailEditcontact32x32 = "mail_editcontact_32x32";
		public const string DataEditdatasource32x32 = "data_editdatasource_32x32";
		public const string MailEditfeed32x32 = "mail_editfeed_32x32";
		public const string ReportsEditpagehf32x32 = "reports_editpagehf_32x32";
		public const string TasksEdittask32x32 = "tasks_edittask_32x32";
		public const string ArrangeEditwrappoints32x32 = "arrange_editwrappoints_32x32";
		public const string MailEmailtemplate32x32 = "mail_emailtemplate_32x32";
		public const string PeopleEmployee32x32 = "people_employee_32x32";
		public const string ReportsEmptyparagraphseparator32x32 = "reports_emptyparagraphseparator_32x32";
		public const string ReportsEmptytablerowseparator32x32 = "reports_emptytablerowseparator_32x32";
		public const string SupportExample32x32 = "support_example_32x32";
		public const string ExportExport32x32 = "export_export_32x32";
		public const string ExportExportfile32x32 = "export_exportfile_32x32";
		public const string ExportExporttocsv32x32 = "export_exporttocsv_32x32";
		public const string ExportExporttodoc32x32 = "export_exporttodoc_32x32";
		public const string ExportExporttodocx32x32 = "export_exporttodocx_32x32";
		public const string ExportExporttoepub32x32 = "export_exporttoepub_32x32";
		public const string ExportExporttohtml32x32 = "export_exporttohtml_32x32";
		public const string ExportExporttoimg32x32 = "export_exporttoimg_32x32";
		public const string ExportExporttomht32x32 = "export_exporttomht_32x32";
		public const string ExportExporttoodt32x32 = "export_exporttoodt_32x32";
		public const string ExportExporttopdf32x32 = "export_exporttopdf_32x32";
		public const string ExportExporttortf32x32 = "export_exporttortf_32x32";
		public const string ExportExporttotxt32x32 = "export_exporttotxt_32x32";
		public const string ExportExporttoxls32x32 = "export_exporttoxls_32x32";
		public const string ExportExporttoxlsx32x32 = "export_exporttoxlsx_32x32";
		public const string ExportExporttoxml32x32 = "export_exporttoxml_32x32";
		public const string ExportExporttoxps32x32 = "export_exporttoxps_32x32";
		public const string SupportFeature32x32 = "support_feature_32x32";
		public const string MailFeeds32x32 = "mail_feeds_32x32";
		public const string FormatFillbackground32x32 = "format_fillbackground_32x32";
		public const string FilterFilter32x32 = "filter_filter_32x32";
		public const string FilterFilterbyargumentChart32x32 = "filter_filterbyargument_chart_32x32";
		public const string FilterFilterbyargumentPie32x32 = "filter_filterbyargument_pie_32x32";
		public const string FilterFilterbyseriesChart32x32 = "filter_filterbyseries_chart_32x32";
		public const string FilterFilterbyseriesPie32x32 = "filter_filterbyseries_pie_32x32";
		public const string FindFind32x32 = "find_find_32x32";
		public const string FindFindbyid32x32 = "find_findbyid_32x32";
		public const string FindFindcustomers32x32 = "find_findcustomers_32x32";
		public const string ArrowsFirst32x32 = "arrows_first_32x32";
		public const string MiscellaneousFolderpanel32x32 = "miscellaneous_folderpanel_32x32";
		public const string FormatFontsize32x32 = "format_fontsize_32x32";
		public const string FormatFontsizedecrease32x32 = "format_fontsizedecrease_32x32";
		public const string FormatFontsizeincrease32x32 = "format_fontsizeincrease_32x32";
		public const string ProgrammingForcetesting32x32 = "programming_forcetesting_32x32";
		public const string NavigationForward32x32 = "navigation_forward_32x32";
		public const string ChartFullstackedarea32x32 = "chart_fullstackedarea_32x32";
		public const string ChartFullstackedbar32x32 = "chart_fullstackedbar_32x32";
		public const string ChartFullstackedline32x32 = "chart_fullstackedline_32x32";
		public const string ChartFullstackedsplinearea32x32 = "chart_fullstackedsplinearea_32x32";
		public const string GaugesGaugestylefullcircular32x32 = "gauges_gaugestylefullcircular_32x32";
		public const string GaugesGaugestylehalfcircular32x32 = "gauges_gaugestylehalfcircular_32x32";
		public const string GaugesGaugestyleleftquartercircular32x32 = "gauges_gaugestyleleftquartercircular_32x32";
		public const string GaugesGaugestylelinearhorizontal32x32 = "gauges_gaugestylelinearhorizontal_32x32";
		public const string GaugesGaugestylelinearvertical32x32 = "gauges_gaugestylelinearvertical_32x32";
		public const string GaugesGaugestylerightquartercircular32x32 = "gauges_gaugestylerightquartercircular_32x32";
		public const string GaugesGaugestylethreeforthcircular32x32 = "gauges_gaugestylethreeforthcircular_32x32";
		public const string GridGrid32x32 = "grid_grid_32x32";
		public const string ActionsGroup32x32 = "actions_group_32x32";
		public const string ReportsGroupfieldcollection32x32 = "reports_groupfieldcollection_32x32";
		public const string ReportsGroupfooter32x32 = "reports_groupfooter_32x32";
		public const string ReportsGroupheader32x32 = "reports_groupheader_32x32";
		public const string FormatHiddentext32x32 = "format_hiddentext_32x32";
		public const string ActionsHide32x32 = "actions_hide_32x32";
		public const string MiscellaneousHighlightactiveelements32x32 = "miscellaneous_highlightactiveelements_32x32";
		public const string FormatHighlightfield32x32 = "format_highlightfield_32x32";
		public const string ChartHighlowclose32x32 = "chart_highlowclose_32x32";
		public const string HistoryHistoryitem32x32 = "history_historyitem_32x32";
		public const string NavigationHome32x32 = "navigation_home_32x32";
		public const string ProgrammingIde32x32 = "programming_ide_32x32";
		public const string FilterIgnoremasterfilter32x32 = "filter_ignoremasterfilter_32x32";
		public const string ContentImage32x32 = "content_image_32x32";
		public const string ActionsImportimage32x32 = "actions_importimage_32x32";
		public const string FormatIndentdecrease32x32 = "format_indentdecrease_32x32";
		public const string FormatIndentincrease32x32 = "format_indentincrease_32x32";
		public const string SupportIndex32x32 = "support_index_32x32";
		public const string SupportInfo32x32 = "support_info_32x32";
		public const string ArrangeInfrontoftext32x32 = "arrange_infrontoftext_32x32";
		public const string ArrangeInlinewithtext32x32 = "arrange_inlinewithtext_32x32";
		public const string ActionsInsert32x32 = "actions_insert_32x32";
		public const string ReportsInsertfooter32x32 = "reports_insertfooter_32x32";
		public const string ReportsInsertheader32x32 = "reports_insertheader_32x32";
		public const string PagesInsertpagebreak32x32 = "pages_insertpagebreak_32x32";
		public const string FilterInsertrangefilter32x32 = "filter_insertrangefilter_32x32";
		public const string SupportIssue32x32 = "support_issue_32x32";
		public const string FormatItalic32x32 = "format_italic_32x32";
		public const string SupportKnowledgebasearticle32x32 = "support_knowledgebasearticle_32x32";
		public const string ChartKpi32x32 = "chart_kpi_32x32";
		public const string MiscellaneousLanguage32x32 = "miscellaneous_language_32x32";
		public const string ArrowsLast32x32 = "arrows_last_32x32";
		public const string ChartLine32x32 = "chart_line_32x32";
		public const string FormatListbullets32x32 = "format_listbullets_32x32";
		public const string FormatListmultilevel32x32 = "format_listmultilevel_32x32";
		public const string FormatListnumbers32x32 = "format_listnumbers_32x32";
		public const string ActionsLoadfrom32x32 = "actions_loadfrom_32x32";
		public const string SetupLoadpagesetup32x32 = "setup_loadpagesetup_32x32";
		public const string MailMail32x32 = "mail_mail_32x32";
		public const string FilterMasterfilter32x32 = "filter_masterfilter_32x32";
		public const string ActionsMerge32x32 = "actions_merge_32x32";
		public const string SchedulingMonthview32x32 = "scheduling_monthview_32x32";
		public const string ArrangeMorelayoutoptions32x32 = "arrange_morelayoutoptions_32x32";
		public const string ArrowsMovedown32x32 = "arrows_movedown_32x32";
		public const string ArrowsMoveup32x32 = "arrows_moveup_32x32";
		public const string PagesMultiplepages32x32 = "pages_multiplepages_32x32";
		public const string NavigationNavigationbar32x32 = "navigation_navigationbar_32x32";
		public const string ActionsNew32x32 = "actions_new_32x32";
		public const string MailNewcontact32x32 = "mail_newcontact_32x32";
		public const string MailNewfeed32x32 = "mail_newfeed_32x32";
		public const string MailNewmail32x32 = "mail_newmail_32x32";
		public const string TasksNewtask32x32 = "tasks_newtask_32x32";
		public const string NavigationNext32x32 = "navigation_next_32x32";
		public const string ArrowsNext32x32 = "arrows_next_32x32";
		public const string ReportsNone32x32 = "reports_none_32x32";
		public const string ContentNotes32x32 = "content_notes_32x32";
		public const string ActionsOpen32x32 = "actions_open_32x32";
		public const string ChartOpenhighlowclosecandlestick32x32 = "chart_openhighlowclosecandlestick_32x32";
		public const string ChartOpenhighlowclosestock32x32 = "chart_openhighlowclosestock_32x32";
		public const string ProgrammingOperatingsystem32x32 = "programming_operatingsystem_32x32";
		public const string SupportPackageproduct32x32 = "support_packageproduct_32x32";
		public const string PagesPagemargins32x32 = "pages_pagemargins_32x32";
		public const string PagesPageorientation32x32 = "pages_pageorientation_32x32";
		/// <summary>
		/// The landscape and portrait keys (next line) have no 16x16 counterparts in the untagged
		/// run.
		/// </summary>
		public const string PagesPageorientationlandscape32x32 = "pages_pageorientationlandscape_32x32";
		public const string PagesPageorientationportrait32x32 = "pages_pageorientationportrait_32x32";
		public const string SetupPagesetup32x32 = "setup_pagesetup_32x32";
		public const string MiscellaneousPalette32x32 = "miscellaneous_palette_32x32";
		public const string PagesPapersize32x32 = "pages_papersize_32x32";
		public const string ReportsParameters32x32 = "reports_parameters_32x32";
		public const string EditPaste32x32 = "edit_paste_32x32";
		public const string FormatPictureshapefillcolor32x32 = "format_pictureshapefillcolor_32x32";
		public const string FormatPictureshapeoutlinecolor32x32 = "format_pictureshapeoutlinecolor_32x32";
		public const string ChartPie32x32 = "chart_pie_32x32";
		public const string ChartPielabelsdatalabels32x32 = "chart_pielabelsdatalabels_32x32";
		public const string ChartPielabelstooltips32x32 = "chart_pielabelstooltips_32x32";
		public const string ChartPiestyledonut32x32 = "chart_piestyledonut_32x32";
		public const string ChartPiestylepie32x32 = "chart_piestylepie_32x32";
		public const string GridPivot32x32 = "grid_pivot_32x32";
		public const string ChartPoint32x32 = "chart_point_32x32";
		public const string ArrowsPrev32x32 = "arrows_prev_32x32";
		public const string PrintPreview32x32 = "print_preview_32x32";
		public const string ChartPreviewchart32x32 = "chart_previewchart_32x32";
		public const string NavigationPrevious32x32 = "navigation_previous_32x32";
		public const string PrintPrint32x32 = "print_print_32x32";
		public const string PrintPrintdialog32x32 = "print_printdialog_32x32";
		public const string PrintPrintviapdf32x32 = "print_printviapdf_32x32";
		public const string SupportProduct32x32 = "support_product_32x32";
		public const string ProgrammingProgramminglanguage32x32 = "programming_programminglanguage_32x32";
		public const string ProgrammingProject32x32 = "programming_project_32x32";
		public const string ProgrammingProjectdirectory32x32 = "programming_projectdirectory_32x32";
		public const string ProgrammingProjectfile32x32 = "programming_projectfile_32x32";
		public const string SetupProperties32x32 = "setup_properties_32x32";
		public const string PeoplePublicfix32x32 = "people_publicfix_32x32";
		public const string MiscellaneousPublish32x32 = "miscellaneous_publish_32x32";
		public const string SupportQuestion32x32 = "support_question_32x32";
		public const string ChartRangearea32x32 = "chart_rangearea_32x32";
		public const string ChartRangebar32x32 = "chart_rangebar_32x32";
		/// <summary>
		/// Pairs with ActionsReading16x16 in the untagged 16x16 run.
		/// </summary>
		public const string ActionsReading32x32 = "actions_reading_32x32";
		public const string SchedulingRecurrence32x32 = "scheduling_recurrence_32x32";
		public const string HistoryRedo32x32 = "history_redo_32x32";
		public const string ActionsRefresh32x32 = "actions_refresh_32x32";
		public const string ActionsRefresh232x32 = "actions_refresh2_32x32";
		/// <summary>
		/// Uses actions_remove, as the untagged 16x16 run does, rather than the edit_remove of the
		/// office2013 runs.
		/// </summary>
		public const string ActionsRemove32x32 = "actions_remove_32x32";
		public const string ActionsRemoveitem32x32 = "actions_removeitem_32x32";
		public const string FormatReplace32x32 = "format_replace_32x32";
		public const string ReportsReport32x32 = "reports_report_32x32";
		public const string ActionsReset32x32 = "actions_reset_32x32";
		public const string PeopleRole32x32 = "people_role_32x32";
		public const string SaveSave32x32 = "save_save_32x32";
		public const string SaveSaveall32x32 = "save_saveall_32x32";
		public const string SaveSaveandclose32x32 = "save_saveandclose_32x32";
		public const string SaveSaveandnew32x32 = "save_saveandnew_32x32";
		public const string SaveSaveas32x32 = "save_saveas_32x32";
		public const string SaveSavedialog32x32 = "save_savedialog_32x32";
		public const string SetupSavepagesetup32x32 = "setup_savepagesetup_32x32";
		public const string SaveSaveto32x32 = "save_saveto_32x32";
		public const string ProgrammingScripts32x32 = "programming_scripts_32x32";
		public const string ActionsSelectall32x32 = "actions_selectall_32x32";
		public const string MailSend32x32 = "mail_send_32x32";
		public const string ArrangeSendbackward32x32 = "arrange_sendbackward_32x32";
		public const string ArrangeSendbehindtext32x32 = "arrange_sendbehindtext_32x32";
		public const string MailSendcsv32x32 = "mail_sendcsv_32x32";
		public const string MailSendimg32x32 = "mail_sendimg_32x32";
		public const string MailSendmht32x32 = "mail_sendmht_32x32";
		public const string MailSendpdf32x32 = "mail_sendpdf_32x32";
		public const string MailSendrtf32x32 = "mail_sendrtf_32x32";
		public const string ArrangeSendtoback32x32 = "arrange_sendtoback_32x32";
		public const string MailSendtxt32x32 = "mail_sendtxt_32x32";
		public const string MailSendxls32x32 = "mail_sendxls_32x32";
		public const string MailSendxlsx32x32 = "mail_sendxlsx_32x32";
		public const string ReportsSeparator32x32 = "reports_separator_32x32";
		public const string ActionsShow32x32 = "actions_show_32x32";
		public const string FormatShowhidden32x32 = "format_showhidden_32x32";
		public const string ProgrammingShowtestreport32x32 = "programming_showtestreport_32x32";
		public const string SchedulingShowworktimeonly32x32 = "scheduling_showworktimeonly_32x32";
		public const string ChartSidebysiderangebar32x32 = "chart_sidebysiderangebar_32x32";
		public const string SchedulingSnaptocells32x32 = "scheduling_snaptocells_32x32";
		public const string ProgrammingSolution32x32 = "programming_solution_32x32";
		public const string DataSortasc32x32 = "data_sortasc_32x32";
		public const string DataSortdesc32x32 = "data_sortdesc_32x32";
		public const string FormatSpellcheckasyoutype32x32 = "format_spellcheckasyoutype_32x32";
		public const string ChartSpline32x32 = "chart_spline_32x32";
		public const string ChartSplinearea32x32 = "chart_splinearea_32x32";
		public const string SchedulingSplitappointment32x32 = "scheduling_splitappointment_32x32";
		public const string ArrangeSqare32x32 = "arrange_sqare_32x32";
		public const string ActionsSqueeze32x32 = "actions_squeeze_32x32";
		public const string ChartStackedarea32x32 = "chart_stackedarea_32x32";
		public const string ChartStackedbar32x32 = "chart_stackedbar_32x32";
		public const string ChartStackedline32x32 = "chart_stackedline_32x32";
		public const string ChartStackedsplinearea32x32 = "chart_stackedsplinearea_32x32";
		public const string TasksStatus32x32 = "tasks_status_32x32";
		public const string ChartSteparea32x32 = "chart_steparea_32x32";
		public const string ChartStepline32x32 = "chart_stepline_32x32";
		public const string ActionsStretch32x32 = "actions_stretch_32x32";
		public const string FormatStrikeout32x32 = "format_strikeout_32x32";
		public const string FormatStrikeoutdouble32x32 = "format_strikeoutdouble_32x32";
		public const string FormatSubscript32x32 = "format_subscript_32x32";
		public const string SupportSuggestion32x32 = "support_suggestion_32x32";
		public const string DataSummary32x32 = "data_summary_32x32";
		public const string FormatSuperscript32x32 = "format_superscript_32x32";
		public const string SchedulingSwitchtimescalesto32x32 = "scheduling_switchtimescalesto_32x32";
		public const string ProgrammingTag32x32 = "programming_tag_32x32";
		public const string TasksTask32x32 = "tasks_task_32x32";
		public const string PeopleTeam32x32 = "people_team_32x32";
		public const string ProgrammingTechnology32x32 = "programming_technology_32x32";
		public const string SupportTemplate32x32 = "support_template_32x32";
		public const string ContentTextbox32x32 = "content_textbox_32x32";
		public const string ArrangeThrough32x32 = "arrange_through_32x32";
		public const string ArrangeTight32x32 = "arrange_tight_32x32";
		public const string SchedulingTime32x32 = "scheduling_time_32x32";
		public const string SchedulingTimelineview32x32 = "scheduling_timelineview_32x32";
		public const string SchedulingToday32x32 = "scheduling_today_32x32";
		public const string ArrangeTopandbuttom32x32 = "arrange_topandbuttom_32x32";
		public const string FormatUnderline32x32 = "format_underline_32x32";
		public const string FormatUnderlinedouble32x32 = "format_underlinedouble_32x32";
		public const string FormatUnderlineword32x32 = "format_underlineword_32x32";
		public const string HistoryUndo32x32 = "history_undo_32x32";
		public const string NavigationUp32x32 = "navigation_up_32x32";
		public const string PeopleUsergroup32x32 = "people_usergroup_32x32";
		public const string ProgrammingVb32x32 = "programming_vb_32x32";
		public const string SupportVersion32x32 = "support_version_32x32";
		public const string MiscellaneousVideo32x32 = "miscellaneous_video_32x32";
		public const string MiscellaneousViewonweb32x32 = "miscellaneous_viewonweb_32x32";
		public const string ContentWatermark32x32 = "content_watermark_32x32";
		public const string SchedulingWeekend32x32 = "scheduling_weekend_32x32";
		public const string SchedulingWeekview32x32 = "scheduling_weekview_32x32";
		public const string MiscellaneousWindows32x32 = "miscellaneous_windows_32x32";
		public const string ArrangeWithtextwrappingBottomcenter32x32 = "arrange_withtextwrapping_bottomcenter_32x32";
		public const string ArrangeWithtextwrappingBottomleft32x32 = "arrange_withtextwrapping_bottomleft_32x32";
		public const string ArrangeWithtextwrappingBottomright32x32 = "arrange_withtextwrapping_bottomright_32x32";
		public const string ArrangeWithtextwrappingCentercenter32x32 = "arrange_withtextwrapping_centercenter_32x32";
		public const string ArrangeWithtextwrappingCenterleft32x32 = "arrange_withtextwrapping_centerleft_32x32";
		public const string ArrangeWithtextwrappingCenterright32x32 = "arrange_withtextwrapping_centerright_32x32";
		public const string ArrangeWithtextwrappingTopcenter32x32 = "arrange_withtextwrapping_topcenter_32x32";
		public const string ArrangeWithtextwrappingTopleft32x32 = "arrange_withtextwrapping_topleft_32x32";
		public const string ArrangeWithtextwrappingTopright32x32 = "arrange_withtextwrapping_topright_32x32";
		public const string MiscellaneousWizard32x32 = "miscellaneous_wizard_32x32";
		public const string SchedulingWorkweekview32x32 = "scheduling_workweekview_32x32";
		public const string ArrangeWraptext32x32 = "arrange_wraptext_32x32";
		public const string ZoomZoom32x32 = "zoom_zoom_32x32";
		public const string ZoomZoom10032x32 = "zoom_zoom100_32x32";
		public const string ZoomZoom232x32 = "zoom_zoom2_32x32";
		public const string ZoomZoomin32x32 = "zoom_zoomin_32x32";
		public const string ZoomZoomout32x32 = "zoom_zoomout_32x32";
		/// <summary>
		/// Eighth and last run: the gray names at 32x32. It mostly follows the 16x16 gray run, with
		/// a few differences. For example, it adds format_changefontstyle,
		/// page_pageorientationlandscape and page_pageorientationportrait, and it drops
		/// miscellaneous_newwizard.
		/// </summary>
		public const string ActionsAdd32x32gray = "actions_add_32x32gray";
		public const string ActionsAdditem32x32gray = "actions_additem_32x32gray";
		public const string DataAddnewdatasource32x32gray = "data_addnewdatasource_32x32gray";
		public const string OtherAddtext32x32gray = "other_addtext_32x32gray";
		public const string FormatAligncenter32x32gray = "format_aligncenter_32x32gray";
		public const string AlignmentAlignhorizontalbottom32x32gray = "alignment_alignhorizontalbottom_32x32gray";
		public const string AlignmentAlignhorizontalcenter32x32gray = "alignment_alignhorizontalcenter_32x32gray";
		public const string AlignmentAlignhorizontaltop32x32gray = "alignment_alignhorizontaltop_32x32gray";
		public const string FormatAlignjustify32x32gray = "format_alignjustify_32x32gray";
		public const string FormatAlignleft32x32gray = "format_alignleft_32x32gray";
		public const string OtherAlignmentCenterbottom32x32gray = "other_alignment_centerbottom_32x32gray";
		public const string OtherAlignmentCentercenter32x32gray = "other_alignment_centercenter_32x32gray";
		public const string OtherAlignmentCentertop32x32gray = "other_alignment_centertop_32x32gray";
		public const string OtherAlignmentLeftbuttom32x32gray = "other_alignment_leftbuttom_32x32gray";
		public const string OtherAlignmentLeftcenter32x32gray = "other_alignment_leftcenter_32x32gray";
		public const string OtherAlignmentLefttop32x32gray = "other_alignment_lefttop_32x32gray";
		public const string OtherAlignmentRightbottom32x32gray = "other_alignment_rightbottom_32x32gray";
		public const string OtherAlignmentRightcenter32x32gray = "other_alignment_rightcenter_32x32gray";
		public const string OtherAlignmentRighttop32x32gray = "other_alignment_righttop_32x32gray";
		public const string FormatAlignright32x32gray = "format_alignright_32x32gray";
		public const string AlignmentAlignverticalcenter32x32gray = "alignment_alignverticalcenter_32x32gray";
		public const string AlignmentAlignverticalleft32x32gray = "alignment_alignverticalleft_32x32gray";
		public const string AlignmentAlignverticalright32x32gray = "alignment_alignverticalright_32x32gray";
		public const string OtherAllBorders32x32gray = "other_all_borders_32x32gray";
		public const string ActionsApply32x32gray = "actions_apply_32x32gray";
		public const string MailAttach32x32gray = "mail_attach_32x32gray";
		public const string MailAttachmentobject32x32gray = "mail_attachmentobject_32x32gray";
		public const string OtherAutofit32x32gray = "other_autofit_32x32gray";
		public const string OtherAutofitWindow32x32gray = "other_autofit_window_32x32gray";
		public const string NavigationBackward32x32gray = "navigation_backward_32x32gray";
		public const string ArrangeBehindtext32x32gray = "arrange_behindtext_32x32gray";
		public const string FormatBold32x32gray = "format_bold_32x32gray";
		public const string OtherBookmark32x32gray = "other_bookmark_32x32gray";
		public const string OtherBottomBorder32x32gray = "other_bottom_border_32x32gray";
		public const string OtherBreaksColumn32x32gray = "other_breaks_column_32x32gray";
		public const string OtherBreaksContinuous32x32gray = "other_breaks_continuous_32x32gray";
		public const string OtherBreaksEvenpage32x32gray = "other_breaks_evenpage_32x32gray";
		public const string OtherBreaksNextpage32x32gray = "other_breaks_nextpage_32x32gray";
		public const string OtherBreaksOddpage32x32gray = "other_breaks_oddpage_32x32gray";
		public const string ArrangeBringforward32x32gray = "arrange_bringforward_32x32gray";
		public const string ArrangeBringtofront32x32gray = "arrange_bringtofront_32x32gray";
		public const string ArrangeBringtofrontoftext32x32gray = "arrange_bringtofrontoftext_32x32gray";
		public const string ActionsCancel32x32gray = "actions_cancel_32x32gray";
		public const string SchedulingCellsautoheight32x32gray = "scheduling_cellsautoheight_32x32gray";
		/// <summary>
		/// format_changefontstyle has a gray key only at 32x32. The 16x16 gray run has
		/// format_changetextcase but no changefontstyle key.
		/// </summary>
		public const string FormatChangefontstyle32x32gray = "format_changefontstyle_32x32gray";
		public const string FormatChangetextcase32x32gray = "format_changetextcase_32x32gray";
		public const string ChartChart32x32gray = "chart_chart_32x32gray";
		public const string ActionsClear32x32gray = "actions_clear_32x32gray";
		public const string ActionsClearformatting32x32gray = "actions_clearformatting_32x32gray";
		public const string ActionsClose32x32gray = "actions_close_32x32gray";
		public const string FormatColumns32x32gray = "format_columns_32x32gray";
		public const string OtherColumnsleft32x32gray = "other_columnsleft_32x32gray";
		public const string OtherColumnsone32x32gray = "other_columnsone_32x32gray";
		public const string OtherColumnsright32x32gray = "other_columnsright_32x32gray";
		public const string OtherColumnsthree32x32gray = "other_columnsthree_32x32gray";
		public const string OtherColumnstwo32x32gray = "other_columnstwo_32x32gray";
		public const string SchedulingCompressweekend32x32gray = "scheduling_compressweekend_32x32gray";
		public const string HelpContent32x32gray = "help_content_32x32gray";
		public const string EditCopy32x32gray = "edit_copy_32x32gray";
		public const string MiscellaneousCube32x32gray = "miscellaneous_cube_32x32gray";
		public const string MiscellaneousCurrency32x32gray = "miscellaneous_currency_32x32gray";
		public const string EditCustomization32x32gray = "edit_customization_32x32gray";
		public const string GridCustomizegrid32x32gray = "grid_customizegrid_32x32gray";
		public const string OtherCustomizemergefield32x32gray = "other_customizemergefield_32x32gray";
		public const string EditCut32x32gray = "edit_cut_32x32gray";
		public const string SchedulingDayview32x32gray = "scheduling_dayview_32x32gray";
		/// <summary>
		/// In this run actions_delete is listed before edit_delete, the reverse of the 16x16 gray
		/// run. Order has no effect on the values.
		/// </summary>
		public const string ActionsDelete32x32gray = "actions_delete_32x32gray";
		public const string EditDelete32x32gray = "edit_delete_32x32gray";
		public const string OtherDeleteHyperlink32x32gray = "other_delete_hyperlink_32x32gray";
		public const string OtherDeletecells32x32gray = "other_deletecells_32x32gray";
		public const string OtherDeletecolumn32x32gray = "other_deletecolumn_32x32gray";
		public const string DataDeletedatasource32x32gray = "data_deletedatasource_32x32gray";
		public const string ActionsDeleteitem32x32gray = "actions_deleteitem_32x32gray";
		public const string OtherDeleterows32x32gray = "other_deleterows_32x32gray";
		public const string OtherDeletetable32x32gray = "other_deletetable_32x32gray";
		public const string OtherDiagonalDownBorder32x32gray = "other_diagonal_down_border_32x32gray";
		public const string OtherDiagonalUpBorder32x32gray = "other_diagonal_up_border_32x32gray";
		public const string OtherDifferentfirstpage32x32gray = "other_differentfirstpage_32x32gray";
		public const string PageDocumentmap32x32gray = "page_documentmap_32x32gray";
		public const string ArrowsDoublefirst32x32gray = "arrows_doublefirst_32x32gray";
		public const string ArrowsDoublelast32x32gray = "arrows_doublelast_32x32gray";
		public const string ArrowsDoublenext32x32gray = "arrows_doublenext_32x32gray";
		public const string ArrowsDoubleprev32x32gray = "arrows_doubleprev_32x32gray";
		public const string EditEdit32x32gray = "edit_edit_32x32gray";
		public const string DataEditdatasource32x32gray = "data_editdatasource_32x32gray";
		public const string PageEditpagehf32x32gray = "page_editpagehf_32x32gray";
		public const string ArrangeEditwrappoints32x32gray = "arrange_editwrappoints_32x32gray";
		public const string OtherEmptyshoppingcart32x32gray = "other_emptyshoppingcart_32x32gray";
		public const string ExportExportfile32x32gray = "export_exportfile_32x32gray";
		public const string ExportExporttocsv32x32gray = "export_exporttocsv_32x32gray";
		public const string ExportExporttodoc32x32gray = "export_exporttodoc_32x32gray";
		public const string ExportExporttodocx32x32gray = "export_exporttodocx_32x32gray";
		public const string ExportExporttoepub32x32gray = "export_exporttoepub_32x32gray";
		public const string ExportExporttohtml32x32gray = "export_exporttohtml_32x32gray";
		public const string ExportExporttoimg32x32gray = "export_exporttoimg_32x32gray";
		public const string ExportExporttomht32x32gray = "export_exporttomht_32x32gray";
		public const string ExportExporttoodt32x32gray = "export_exporttoodt_32x32gray";
		public const string ExportExporttopdf32x32gray = "export_exporttopdf_32x32gray";
		public const string ExportExporttortf32x32gray = "export_exporttortf_32x32gray";
		public const string ExportExporttotxt32x32gray = "export_exporttotxt_32x32gray";
		public const string ExportExporttoxls32x32gray = "export_exporttoxls_32x32gray";
		public const string ExportExporttoxlsx32x32gray = "export_exporttoxlsx_32x32gray";
		public const string ExportExporttoxml32x32gray = "export_exporttoxml_32x32gray";
		public const string ExportExporttoxps32x32gray = "export_exporttoxps_32x32gray";
		public const string EditFillbackground32x32gray = "edit_fillbackground_32x32gray";
		public const string FilterFilter32x32gray = "filter_filter_32x32gray";
		public const string FindFind32x32gray = "find_find_32x32gray";
		public const string ArrowsFirst32x32gray = "arrows_first_32x32gray";
		public const string OtherFixedColumnWidth32x32gray = "other_fixed_column_width_32x32gray";
		public const string FormatFont32x32gray = "format_font_32x32gray";
		public const string FormatFontcolor32x32gray = "format_fontcolor_32x32gray";
		public const string FormatFontsize32x32gray = "format_fontsize_32x32gray";
		public const string FormatFontsizedecrease32x32gray = "format_fontsizedecrease_32x32gray";
		public const string FormatFontsizeincrease32x32gray = "format_fontsizeincrease_32x32gray";
		public const string NavigationForward32x32gray = "navigation_forward_32x32gray";
		public const string OtherFullshoppingcart32x32gray = "other_fullshoppingcart_32x32gray";
		public const string FormatHighlight32x32gray = "format_highlight_32x32gray";
		public const string NavigationHome32x32gray = "navigation_home_32x32gray";
		public const string OtherHyperlink32x32gray = "other_hyperlink_32x32gray";
		public const string FormatIndentdecrease32x32gray = "format_indentdecrease_32x32gray";
		public const string FormatIndentincrease32x32gray = "format_indentincrease_32x32gray";
		public const string HelpIndex32x32gray = "help_index_32x32gray";
		public const string HelpInfo32x32gray = "help_info_32x32gray";
		public const string ArrangeInfrontoftext32x32gray = "arrange_infrontoftext_32x32gray";
		public const string ArrangeInlinewithtext32x32gray = "arrange_inlinewithtext_32x32gray";
		public const string EditInsertimage32x32gray = "edit_insertimage_32x32gray";
		public const string PageInsertpagebreaks32x32gray = "page_insertpagebreaks_32x32gray";
		public const string OtherInsideBorders32x32gray = "other_inside_borders_32x32gray";
		public const string OtherInsideHorizontalBorder32x32gray = "other_inside_horizontal_border_32x32gray";
		public const string OtherInsideVerticalBorder32x32gray = "other_inside_vertical_border_32x32gray";
		public const string FormatItalic32x32gray = "format_italic_32x32gray";
		public const string SchedulingLabel32x32gray = "scheduling_label_32x32gray";
		public const string ArrowsLast32x32gray = "arrows_last_32x32gray";
		public const string OtherLeftBorder32x32gray = "other_left_border_32x32gray";
		public const string OtherLinespacing32x32gray = "other_linespacing_32x32gray";
		public const string OtherLinespacing232x32gray = "other_linespacing2_32x32gray";
		public const string FormatListbullets32x32gray = "format_listbullets_32x32gray";
		public const string FormatListmultilevel32x32gray = "format_listmultilevel_32x32gray";
		public const string FormatListnumbers32x32gray = "format_listnumbers_32x32gray";
		public const string OtherMarginsmoderate32x32gray = "other_marginsmoderate_32x32gray";
		public const string OtherMarginsnarrow32x32gray = "other_marginsnarrow_32x32gray";
		public const string OtherMarginsnormal32x32gray = "other_marginsnormal_32x32gray";
		public const string OtherMarginswide32x32gray = "other_marginswide_32x32gray";
		public const string SchedulingMonthview32x32gray = "scheduling_monthview_32x32gray";
		public const string ArrangeMorelayoutoptions32x32gray = "arrange_morelayoutoptions_32x32gray";
		public const string PageMultiplepages32x32gray = "page_multiplepages_32x32gray";
		public const string NavigationNavigationbar32x32gray = "navigation_navigationbar_32x32gray";
		public const string EditNew32x32gray = "edit_new_32x32gray";
		public const string ActionsNew32x32gray = "actions_new_32x32gray";
		public const string ArrowsNext32x32gray = "arrows_next_32x32gray";
		public const string NavigationNext32x32gray = "navigation_next_32x32gray";
		public const string OtherNoBorder32x32gray = "other_no_border_32x32gray";
		public const string ActionsOpen32x32gray = "actions_open_32x32gray";
		public const string ActionsOpenfile32x32gray = "actions_openfile_32x32gray";
		public const string OtherOutsideBorders32x32gray = "other_outside_borders_32x32gray";
		public const string PagePagemargins32x32gray = "page_pagemargins_32x32gray";
		public const string PagePageorientation32x32gray = "page_pageorientation_32x32gray";
		/// <summary>
		/// Landscape and portrait gray keys exist only in this 32x32 gray run.
		/// </summary>
		public const string PagePageorientationlandscape32x32gray = "page_pageorientationlandscape_32x32gray";
		public const string PagePageorientationportrait32x32gray = "page_pageorientationportrait_32x32gray";
		public const string PagePapersize32x32gray = "page_papersize_32x32gray";
		public const string PageParameters32x32gray = "page_parameters_32x32gray";
		public const string EditPaste32x32gray = "edit_paste_32x32gray";
		public const string ChartPie32x32gray = "chart_pie_32x32gray";
		public const string ArrowsPrev32x32gray = "arrows_prev_32x32gray";
		public const string PrintPreview32x32gray = "print_preview_32x32gray";
		public const string PrintPreviewchart32x32gray = "print_previewchart_32x32gray";
		public const string NavigationPrevious32x32gray = "navigation_previous_32x32gray";
		public const string PrintPrint32x32gray = "print_print_32x32gray";
		public const string PrintPrintdialog32x32gray = "print_printdialog_32x32gray";
		public const string OtherProtectdocument32x32gray = "other_protectdocument_32x32gray";
		public const string SchedulingRecurrence32x32gray = "scheduling_recurrence_32x32gray";
		public const string HistoryRedo32x32gray = "history_redo_32x32gray";
		public const string ActionsRefresh32x32gray = "actions_refresh_32x32gray";
		public const string EditRemove32x32gray = "edit_remove_32x32gray";
		public const string FormatReplace32x32gray = "format_replace_32x32gray";
		public const string ActionsReset32x32gray = "actions_reset_32x32gray";
		public const string OtherRightBorder32x32gray = "other_right_border_32x32gray";
		public const string OtherRulerhorizontal32x32gray = "other_rulerhorizontal_32x32gray";
		public const string OtherRulervertical32x32gray = "other_rulervertical_32x32gray";
		public const string SaveSave32x32gray = "save_save_32x32gray";
		public const string SaveSaveall32x32gray = "save_saveall_32x32gray";
		public const string SaveSaveandclose32x32gray = "save_saveandclose_32x32gray";
		public const string SaveSaveandnew32x32gray = "save_saveandnew_32x32gray";
		public const string SaveSaveas32x32gray = "save_saveas_32x32gray";
		public const string SaveSavedialog32x32gray = "save_savedialog_32x32gray";
		public const string OtherSelect32x32gray = "other_select_32x32gray";
		public const string OtherSelecttable32x32gray = "other_selecttable_32x32gray";
		public const string OtherSelecttablecell32x32gray = "other_selecttablecell_32x32gray";
		public const string OtherSelecttablecolumn32x32gray = "other_selecttablecolumn_32x32gray";
		public const string OtherSelecttablerow32x32gray = "other_selecttablerow_32x32gray";
		public const string ArrangeSendbackward32x32gray = "arrange_sendbackward_32x32gray";
		public const string ArrangeSendbehindtext32x32gray = "arrange_sendbehindtext_32x32gray";
		public const string MailSendcsv32x32gray = "mail_sendcsv_32x32gray";
		public const string MailSendfile32x32gray = "mail_sendfile_32x32gray";
		public const string MailSendimg32x32gray = "mail_sendimg_32x32gray";
		public const string MailSendmht32x32gray = "mail_sendmht_32x32gray";
		public const string MailSendpdf32x32gray = "mail_sendpdf_32x32gray";
		public const string MailSendrtf32x32gray = "mail_sendrtf_32x32gray";
		public const string ArrangeSendtoback32x32gray = "arrange_sendtoback_32x32gray";
		public const string MailSendtxt32x32gray = "mail_sendtxt_32x32gray";
		public const string MailSendxls32x32gray = "mail_sendxls_32x32gray";
		public const string MailSendxlsx32x32gray = "mail_sendxlsx_32x32gray";
		public const string OtherShoppingcart32x32gray = "other_shoppingcart_32x32gray";
		public const string ActionsShow32x32gray = "actions_show_32x32gray";
		public const string FormatShowhidden32x32gray = "format_showhidden_32x32gray";
		public const string SchedulingShowworktimeonly32x32gray = "scheduling_showworktimeonly_32x32gray";
		public const string SchedulingSnaptocells32x32gray = "scheduling_snaptocells_32x32gray";
		public const string DataSortasc32x32gray = "data_sortasc_32x32gray";
		public const string DataSortdesc32x32gray = "data_sortdesc_32x32gray";
		public const string FormatSpellcheck32x32gray = "format_spellcheck_32x32gray";
		public const string FormatSpellcheckasyoutype32x32gray = "format_spellcheckasyoutype_32x32gray";
		public const string SchedulingSplitappointment32x32gray = "scheduling_splitappointment_32x32gray";
		public const string ArrangeSqare32x32gray = "arrange_sqare_32x32gray";
		public const string ActionsSqueeze32x32gray = "actions_squeeze_32x32gray";
		public const string SchedulingStatus32x32gray = "scheduling_status_32x32gray";
		public const string ActionsStretch32x32gray = "actions_stretch_32x32gray";
		public const string FormatStrikeout32x32gray = "format_strikeout_32x32gray";
		public const string FormatStrikeoutdouble32x32gray = "format_strikeoutdouble_32x32gray";
		public const string FormatSubscript32x32gray = "format_subscript_32x32gray";
		public const string DataSummary32x32gray = "data_summary_32x32gray";
		public const string FormatSuperscript32x32gray = "format_superscript_32x32gray";
		public const string SchedulingSwitchtimescalesto32x32gray = "scheduling_switchtimescalesto_32x32gray";
		public const string FormatSymbol32x32gray = "format_symbol_32x32gray";
		public const string OtherTable32x32gray = "other_table_32x32gray";
		public const string OtherTablecellmargins32x32gray = "other_tablecellmargins_32x32gray";
		public const string OtherTableofcontents32x32gray = "other_tableofcontents_32x32gray";
		public const string ArrangeThrough32x32gray = "arrange_through_32x32gray";
		public const string ArrangeTight32x32gray = "arrange_tight_32x32gray";
		public const string SchedulingTimelineview32x32gray = "scheduling_timelineview_32x32gray";
		public const string SchedulingToday32x32gray = "scheduling_today_32x32gray";
		public const string OtherTopBorder32x32gray = "other_top_border_32x32gray";
		public const string ArrangeTopandbuttom32x32gray = "arrange_topandbuttom_32x32gray";
		public const string FormatUnderline32x32gray = "format_underline_32x32gray";
		public const string FormatUnderlinedouble32x32gray = "format_underlinedouble_32x32gray";
		public const string FormatUnderlineword32x32gray = "format_underlineword_32x32gray";
		public const string HistoryUndo32x32gray = "history_undo_32x32gray";
		public const string OtherUnprotectdocument32x32gray = "other_unprotectdocument_32x32gray";
		public const string NavigationUp32x32gray = "navigation_up_32x32gray";
		public const string OtherUpdatetable32x32gray = "other_updatetable_32x32gray";
		public const string OtherViewgridlines32x32gray = "other_viewgridlines_32x32gray";
		public const string SchedulingWeekview32x32gray = "scheduling_weekview_32x32gray";
		public const string ArrangeWithtextwrappingBottomcenter32x32gray = "arrange_withtextwrapping_bottomcenter_32x32gray";
		public const string ArrangeWithtextwrappingBottomleft32x32gray = "arrange_withtextwrapping_bottomleft_32x32gray";
		public const string ArrangeWithtextwrappingBottomright32x32gray = "arrange_withtextwrapping_bottomright_32x32gray";
		/// <summary>
		/// This centercenter key appears only in the 32x32 gray run among the gray runs. Turning
		/// this value into its 16x16 gray form gives a string that no field holds.
		/// </summary>
		public const string ArrangeWithtextwrappingCentercenter32x32gray = "arrange_withtextwrapping_centercenter_32x32gray";
		public const string ArrangeWithtextwrappingCenterleft32x32gray = "arrange_withtextwrapping_centerleft_32x32gray";
		public const string ArrangeWithtextwrappingCenterright32x32gray = "arrange_withtextwrapping_centerright_32x32gray";
		public const string ArrangeWithtextwrappingTopcenter32x32gray = "arrange_withtextwrapping_topcenter_32x32gray";
		public const string ArrangeWithtextwrappingTopleft32x32gray = "arrange_withtextwrapping_topleft_32x32gray";
		public const string ArrangeWithtextwrappingTopright32x32gray = "arrange_withtextwrapping_topright_32x32gray";
		public const string SchedulingWorkweekview32x32gray = "scheduling_workweekview_32x32gray";
		public const string ArrangeWraptext32x32gray = "arrange_wraptext_32x32gray";
		public const string ZoomZoom32x32gray = "zoom_zoom_32x32gray";
		public const string ZoomZoom10032x32gray = "zoom_zoom100_32x32gray";
		public const string ZoomZoom232x32gray = "zoom_zoom2_32x32gray";
		public const string ZoomZoomin32x32gray = "zoom_zoomin_32x32gray";
		/// <summary>
		/// Last field of the class. Fields added anywhere in the class body still fall inside the
		/// region where the CS1591 documentation warning is turned off.
		/// </summary>
		public const string ZoomZoomout32x32gray = "zoom_zoomout_32x32gray";
	}
}


#pragma warning restore 1591
