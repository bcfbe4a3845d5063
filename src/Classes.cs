using System.Xml.Serialization;
using UnityEngine;

//в какой вид добавил
public enum TransferTypeAmount
{
    /// <summary>
    /// Values follow declaration order from 0: Income is 0, CostsHousing 1, up to CostsOther at 10.
    /// Inserting or reordering members shifts every later value, so new buckets belong at the end.
    /// </summary>
    Income,                 //Доходы (_Income)
    CostsHousing,           //Расходы на жилье (_CostsHousing)
    CostsNutrition,         //Расходы на питание (_CostsNutrition)
    CostsCommonDebts,       //Расходы общие долги (_CostsCommonDebts)
    CostsTransport,         //Расходы транспорт (_CostsTransport)
    CostsRelaxation,        //Расходы развлечения (_CostsRelaxation)
    CostsPersonalExpenses,  //Расходы персональные расходы (_CostsPersonalExpenses)
    CostsSaving,            //Расходы накопление (_CostsSaving)
    CostsReserv1,           //Расходы резерв 1 (_CostsReserv1)
    CostsReserv2,           //Расходы резерв 2 (_CostsReserv2)
    CostsOther              //Расходы другие (_CostsOther)
}
//Если расход - то какой вид
public enum TypeCostsHousing
{
    /// <summary>
    /// Other comes first with value 0, so an unset or default sub-type reads as Other.
    /// </summary>
    CostsHousingOther,      //Другое 
    CostsHousingMaintenance,//Коммунальные услуги plTypeCostsHousingMaintenance
    CostsHousingTaxes,      //Налоги на имущество plTypeCostsHousingTaxes
    CostsHousingInsurance,  //Страхование plTypeCostsHousingInsurance
    CostsHousingRent,       //Арендная плата plTypeCostsHousingRent
    CostsHousingRepairs,    //Ремонт plTypeCostsHousingRepairs
    CostsHousingWater,      //Водоснабжение plTypeCostsHousingWater
    CostsHousingElectricity,//Электроснабжение plTypeCostsHousingElectricity
}

/// <summary>
/// This and the following expense lists keep one layout: Other at 0 as the default, then specific
/// kinds in fixed order; reordering changes every later value.
/// </summary>
public enum TypeCostsNutrition
{
    CostsNutritionOther,    //Другое 
    CostsNutritionProducts, //Продукты plTypeCostsNutritionProducts
    CostsNutritionCafe,     //Кафе plTypeCostsNutritionCafe
    CostsNutritionRestaurants,//Рестораны plTypeCostsNutritionRestaurants
    CostsNutritionFastFood, //Фаст-фуд plTypeCostsNutritionFastFood
    CostsNutritionAlcohol,    //Алкоголь plTypeCostsNutritionAlcohol
}

public enum TypeCostsCommonDebts
{
    CostsCommonDebtsOther,      //Другое 
    CostsCommonDebtsDebts,  //Долги plTypeCostsCommonDebtsDebts
    CostsCommonDebtsLoans,      //Кредиты plTypeCostsCommonDebtsLoans
}

public enum TypeCostsTransport
{
    CostsTransportOther,    //Другое 
    CostsTransportPersonalCar, //Личный автомобиль plTypeCostsTransportPersonalCar
    CostsTransportPublicTransport,//Общественный транспорт plTypeCostsTransportPublicTransport
    CostsTransportTaxi, //Такси plTypeCostsTransportTaxi
    CostsTransportFlights,//Авиабилеты plTypeCostsTransportFlights
    CostsTransportTrain,//Жд билеты plTypeCostsTransportTrain
    CostsTransportMotorcycle,//Мотоцикл/Скутер plTypeCostsTransportMotorcycle
    CostsTransportFuel, //Топливо plTypeCostsTransportFuel
    CostsTransportFines, //Штрафы  plTypeCostsTransportFines

}

public enum TypeCostsRelaxation
{
    CostsRelaxationOther, //Другое 
    CostsRelaxationVacation,//Путешествия (Отпуск) plTypeCostsRelaxationVacation
    CostsRelaxationHobby,//Хобби plTypeCostsRelaxationHobby
    CostsRelaxationCulturalEvents,//Культурные мероприятия plTypeCostsRelaxationCulturalEvents
    CostsRelaxationHolidays,//Праздники plTypeCostsRelaxationHolidays
    CostsRelaxationPets,//Питомцы plTypeCostsRelaxationPets
}

public enum TypeCostsPersonalExpenses
{
    CostsPersonalExpensesOther,//Другое 
    CostsPersonalExpensesClothes,//Одежда plTypeCostsPersonalExpensesClothes
    CostsPersonalExpensesCommunications,//Связь plTypeCostsPersonalExpensesCommunications
    CostsPersonalExpensesInternet,//Интернет plTypeCostsPersonalExpensesInternet
    CostsPersonalExpensesEntertainment,//Развлечения plTypeCostsPersonalExpensesEntertainment
    CostsPersonalExpensesBooks,//Книги plTypeCostsPersonalExpensesBooks
    CostsPersonalExpensesTreatment,//Лечение plTypeCostsPersonalExpensesTreatment
    CostsPersonalExpensesRecovery,//Восстановление здоровья plTypeCostsPersonalExpensesRecovery
    CostsPersonalExpensesCosmetics,//Косметика plTypeCostsPersonalExpensesCosmetics
    CostsPersonalExpensesMoneyTransfers,//Денежные переводы plTypeCostsPersonalExpensesMoneyTransfers
    CostsPersonalExpensesTabacco,//Табако plTypeCostsPersonalExpensesTabacco
    CostsPersonalExpensesTraining,//Обучение и развитие plTypeCostsPersonalExpensesTraining

}

public enum TypeCostsSaving
{
    CostsSavingOther,//Другое 
    CostsSavingReserveFund,//Резервный фонд plTypeCostsSavingReserveFund
    CostsSavingPensionSavings,//Пенсионные накопления plTypeCostsSavingPensionSavings
    CostsSavingInvestments,//Инвестиции plTypeCostsSavingInvestments
    CostsSavingDeposit,//Вклады plTypeCostsSavingDeposit
}

//Если доход - то какой вид
public enum TypeAddIncome
{
    /// <summary>
    /// Income sub-types keep the same rule: IncomeOther is 0 and thus the default.
    /// </summary>
    IncomeOther,//Другое (Income)
    IncomeSalary,//Зарплата (IncomeSalary)
    IncomeSideJob,//Подработка (IncomeSideJob)
    IncomeBusiness,//Бизнес (IncomeBusiness)
    IncomeShares,//Акции (IncomeShares)
    IncomeDeposit,//Депозит (IncomeDeposit)
    IncomeRent,//Аренда имущества (IncomeRent)
    IncomeSaleEstate,//Продажа недвижимости (IncomeSaleEstate)
    IncomeSellingPersonalItems,//Продажа личных вещей (IncomeSellingPersonalItems)
    IncomeScholarships,//Стипендии (IncomeScholarships)
    IncomePensions,//Пенсии (IncomePensions)
    IncomeBenefits,//Пособия (IncomeBenefits)
    IncomeAlimony,//Алименты (IncomeAlimony)
    IncomeHelp,//Помощь (IncomeHelp)
    IncomePresents,//Подарки (IncomePresents)
    IncomePrizes,//Призы (IncomePrizes)
    IncomeTaxRefund,//Возврат налога (IncomeTaxRefund)
    IncomeGrants,//Гранты (IncomeGrants)
    IncomeInheritance,//Наследство (IncomeInheritance)
    IncomeAwards,//Награды (IncomeAwards)
}
