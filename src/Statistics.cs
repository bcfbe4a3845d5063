/*
 * Builds the statistics panel: pie charts and text for costs against income, profit, saving and
 * the split of costs by category, plus a list of per-category rows. OpenPanelStatistics and
 * ClickButtonWiewAllStatistics drive it. RecalcStatistics draws everything from one clAmountData,
 * and RecalcStatisticsAllAndSet first sums a list of months into a new clAmountData and sends that
 * down the same path. Each chart is a 128x128 texture made by CircleDiagramm, and the old texture
 * is destroyed before the new one is assigned. The first three charts share the _colors array,
 * whose slots are rewritten before each chart is drawn.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance is reachable through the static _Statistics field, but only after Start has run.
/// </summary>
public class Statistics : MonoBehaviour
{
    //Основной панель вывода статистики
    [Header("_Statistics")]
    [SerializeField]
    GameObject _goPanelStatistics;
    /// <summary>
    /// Shows the period covered: the current month after SetBoolViewAllStatistics(false), or a
    /// first-last range after RecalcStatisticsAllAndSet.
    /// </summary>
    [SerializeField]
    Text _TextHeaderStatistics;
    /// <summary>
    /// Parent for the per-category rows that SetCostsAmountDataSortered creates.
    /// </summary>
    [SerializeField]
    GameObject _goPanelStatisticsScrollViewContent;
    /// <summary>
    /// Its child Text reads "1" in single-month mode, "ALL" when that mode is switched on, and the
    /// number of months after a multi-month recalculation.
    /// </summary>
    [SerializeField]
    Button _ButtonAllStatistic;
    /// <summary>
    /// True while multi-month mode is selected. ClickButtonWiewAllStatistics flips it, and
    /// SetBoolViewAllStatistics sets it directly.
    /// </summary>
    bool _bViewAllStatistics;
    /// <summary>
    /// График соотношения доходов к затратам
    /// </summary>
    [Header("StatisticRatioOfIncomeToExpenses")]
    [SerializeField]
    RawImage _riStatisticRatioOfIncomeToExpenses;
    [SerializeField]
    Text _textStatisticRatioOfIncomeToExpenses;
    [SerializeField]
    Text _textValueStatisticRatioOfIncomeToExpenses;
    /// <summary>
    /// The last generated texture is kept so the next recalculation can Destroy it. Texture2D
    /// objects are not released by garbage collection alone, so each refresh would otherwise keep
    /// one more texture alive.
    /// </summary>
    Texture2D _textureStatisticRatioOfIncomeToExpenses;
    /// <summary>
    /// График прибыли
    /// </summary>
    [Header("StatisticProfit")]
    [SerializeField]
    RawImage _riStatisticProfit;
    [SerializeField]
    Text _textHeaderStatisticProfit;
    [SerializeField]
    Text _textValueStatisticProfit;
    /// <summary>
    /// Kept for the same reason as the ratio texture: it is destroyed before it is redrawn.
    /// </summary>
    Texture2D _textureStatisticProfit;
    /// <summary>
    /// График экономии
    /// </summary>
    [Header("StatisticSaving")]
    [SerializeField]
    RawImage _riStatisticSaving;
    [SerializeField]
    Text _textHeaderStatisticSaving;
    [SerializeField]
    Text _textValueStatisticSaving;
    /// <summary>
    /// Shows the dislike, attention or like sprite depending on the saving percentage.
    /// </summary>
    [SerializeField]
    Image _imageLike;
    [SerializeField]
    Sprite _spriteLike;
    [SerializeField]
    Sprite _spriteAttention;
    [SerializeField]
    Sprite _spriteDislike;
    /// <summary>
    /// The saving chart's texture, replaced on each recalculation.
    /// </summary>
    Texture2D _textureStatisticSaving;
    /// <summary>
    /// График затрат
    /// </summary>
    [Header("StatisticCosts")]
    [SerializeField]
    RawImage _riStatisticCosts;
    [SerializeField]
    Text _textHeaderStatisticCosts;
    [SerializeField]
    Text _textValueStatisticCosts;
    /// <summary>
    /// The eight-slice cost chart's texture. It is replaced the same way.
    /// </summary>
    Texture2D _textureStatisticCosts;
    /// <summary>
    /// Графики затрат отсортированных
    /// </summary>
    [Header("StatisticCostsSordedPrefab")]
    [SerializeField]
    Text _TextHeaderStatisticCostsSorded;
    [SerializeField]
    GameObject _goStatisticCostsSordedPrefab;
    /// <summary>
    /// Rows made by the previous call. The next call destroys them before building new ones.
    /// </summary>
    [SerializeField]
    List<GameObject> _ListGoCostsAmountDataSortered;

    /// <summary>
    /// График выбора месяцев между для статистики
    /// </summary>
    [Header("SelectStatisticMonthBetween")]
    [SerializeField]
    GameObject _goSelectStatisticMonthBetween;

    //Для отображения затрат по названиям 
    public static Statistics _Statistics;

    /// <summary>
    /// Shared palette. CircleDiagramm paints slice i with colors[i], so the two-slice charts use
    /// only slots 0 and 1.
    /// </summary>
    Color[] _colors = new Color[5];

    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so code that reads _Statistics before this object's first frame gets null.
        _Statistics = this;
        Localization();

        // The initial palette. RecalcStatistics overwrites slots 0 and 1 for each chart it draws.
        _colors[0] = Color.yellow;
        _colors[1] = Color.red;
        _colors[2] = Color.green;
        _colors[3] = Color.black;
        _colors[4] = Color.blue;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
    }

    /// <summary>
    /// If the panel is hidden, it shows the panel and also closes settings, hides the invoice view,
    /// highlights tab button 2 and counts an interstitial visit. If the panel is already shown, it
    /// only refreshes. Both paths end in single-month mode for Main._clAmountData.
    /// </summary>
    public void OpenPanelStatistics()
    {
        if (!_goPanelStatistics.activeSelf)
        {
            AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();
            // This branch runs only while the panel is inactive, so the toggle always activates it
            // here.
            _goPanelStatistics.SetActive(!_goPanelStatistics.activeSelf);
            //Закрываем настройки
            Main._Settings.CloseSettings();
            //Подсчитываем статистику
            RecalcStatistics(Main._clAmountData);
            //Локализация
            Localization();
            //Обнулям булевые переменный статистики
            SetBoolViewAllStatistics(false);
            //Закрываем панель гистории
            Main._main._goViewInvoice.SetActive(false);
            //Подсвечиваем кнопку статистики
            Main._main.ViewImageButtonDown(2);
            //Количество входов для показа сплеш-интерстицалов увеличиваем на 1
            AdmobSet._CounterInterstitial++;
        }
        else
        {
            AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();
            // Already open: recalculates for the current month, with no tab or ad side effects.
            RecalcStatistics(Main._clAmountData);
            //Локализация
            Localization();
            //Обнулям булевые переменный статистики
            SetBoolViewAllStatistics(false);
        }
    }

    public void ClosePanelStatistics()
    {
        _goPanelStatistics.SetActive(false);
    }

    /// <summary>
    /// Passing false resets the button label and writes the header with the current month. Passing
    /// true only changes the label, and the range header is left for RecalcStatisticsAllAndSet to
    /// fill in.
    /// </summary>
    public void SetBoolViewAllStatistics( bool _value)
    {
        _bViewAllStatistics = _value;
        if (!_bViewAllStatistics)
        {
            _ButtonAllStatistic.GetComponentInChildren<Text>().text = "1";

            // Uses Main._clAmountData's date even when the charts were last drawn from other data.
            _TextHeaderStatistics.text = (LocalizationText.GetText("StatisticsBetween") + " "
                   + classProcedures.GetDateMMYYYY(Main._clAmountData._Date));
        }
        else
        {
            // The header is not touched here.
            _ButtonAllStatistic.GetComponentInChildren<Text>().text = "ALL";
        }
    }
    /// <summary>
    /// Пересчитываем графики статистики по подданным данным в класс входящих параметров.
    /// </summary>
    /// <param name="_clAmountData"></param>
    public void RecalcStatistics(SaveLoadFile.clAmountData _clAmountData)
    {
        //Доходы к затратам
        _textValueStatisticRatioOfIncomeToExpenses.text =
            ("<color=red>" + classProcedures.FormatDouble(_clAmountData._AmountCostsAllSumm) + "</color>"
            + "/" +
            "<color=yellow>" + classProcedures.FormatDouble(_clAmountData._AmountIncomeAllSumm) + "</color>");
        //Рассчитываем сколько процентов составляет от общих доходов затраты
        float _fDivisionResult = (float)(_clAmountData._AmountCostsAllSumm / _clAmountData._AmountIncomeAllSumm * 100);
        // _fDivisionResult is costs as a percent of income, so 800 of 1000 gives 80. The color
        // then follows the sign of _AmountProfit rather than this percentage.
        if(_clAmountData._AmountProfit < 0)
        {
            _textValueStatisticRatioOfIncomeToExpenses.text +=
                (" = <color=red>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color>");
        }
        else
        {
            _textValueStatisticRatioOfIncomeToExpenses.text +=
                (" = <color=green>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color>");
        }

        //Желтый цвет - доходы
        // This is a reference to _colors, so the slot writes below change the shared palette.
        Color[] _colorsStatisticRatio = _colors;
        // Slot 0 is the yellow remainder of income and slot 1 is the red cost share.
        _colorsStatisticRatio[0] = Color.yellow;
        _colorsStatisticRatio[1] = Color.red;
        // Frees the previous chart before a new texture replaces the reference.
        Destroy(_textureStatisticRatioOfIncomeToExpenses);
        // Two slices, 100-p and p. With p = 80 they are 20 in yellow and 80 in red, and
        // CircleDiagramm scales them to 72 and 288 degrees.
        _textureStatisticRatioOfIncomeToExpenses = CircleDiagramm(
            new float[] { (100 - _fDivisionResult), _fDivisionResult }
            , _colorsStatisticRatio);
        _riStatisticRatioOfIncomeToExpenses.texture = _textureStatisticRatioOfIncomeToExpenses;

        /// Диаграмма прибыли                
        _fDivisionResult = (float)(_clAmountData._AmountProfit / _clAmountData._AmountIncomeAllSumm * 100);
        // _fDivisionResult is now profit as a percent of income, so 200 of 1000 gives 20. Because
        // the array is shared, a negative profit leaves both slots red (slot 1 stays red from the
        // ratio chart), and a non-negative profit keeps slot 0 yellow and makes slot 1 green.
        Color[] _colorsStatisticProfit = _colors;
        if (_clAmountData._AmountProfit < 0)
        {
            _colorsStatisticProfit[0] = Color.red;
            _textHeaderStatisticProfit.text = ( LocalizationText.GetText("Profit")+ ": <color=red>"
                + classProcedures.FormatDouble(_clAmountData._AmountProfit) + "</color>");
            _textValueStatisticProfit.text = ("<color=red>" + classProcedures.FormatDouble(_clAmountData._AmountProfit) + "</color>"
                + "/<color=yellow>" + classProcedures.FormatDouble(_clAmountData._AmountIncomeAllSumm)
                + " = </color><color=red>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color>");
        }
        else
        {
            _colorsStatisticProfit[1] = Color.green;
            _textHeaderStatisticProfit.text = (LocalizationText.GetText("Profit") + ": <color=green>"
              + classProcedures.FormatDouble(_clAmountData._AmountProfit) + "</color>");
            _textValueStatisticProfit.text = ("<color=green>" + classProcedures.FormatDouble(_clAmountData._AmountProfit) + "</color>"
                + "/<color=yellow>" + classProcedures.FormatDouble(_clAmountData._AmountIncomeAllSumm)
                + " = </color><color=green>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color>");
        }
        // The profit chart's old texture is released in the same way as the ratio chart's.
        Destroy(_textureStatisticProfit);
        _textureStatisticProfit = CircleDiagramm(
            new float[] { (100 - _fDivisionResult), _fDivisionResult }
            , _colorsStatisticProfit);
        _riStatisticProfit.texture = _textureStatisticProfit;


        ///Диаграмма экономии
        _fDivisionResult = (float)(_clAmountData._AmountCostsSavingSumm / _clAmountData._AmountIncomeAllSumm * 100);
        // Saving as a percent of income, drawn as a yellow remainder plus a slice whose color is
        // chosen below.
        Color[] _statisticSaving = _colors;//Цвет диаграммы
        //Желтый цвет сумма доходов
        _statisticSaving[0] = Color.yellow;
        // Zero income makes the division NaN (0/0) or infinite, and both count as nothing saved.
        _imageLike.sprite = _spriteDislike;
        // Three bands. At 0 or below, or for a non-finite value, the text says nothing was saved
        // and the dislike sprite shows. At 10 or above the slice is green with the like sprite.
        // Anything between, such as 5, is red with the attention sprite.
        if ((_fDivisionResult <= 0) || float.IsNaN(_fDivisionResult) || float.IsInfinity(_fDivisionResult))
        {
            _statisticSaving[1] = Color.red;
            _textValueStatisticSaving.text = LocalizationText.GetText("SavingNothing");
            _imageLike.sprite = _spriteDislike;
        }
        else if (_fDivisionResult >= 10)
        {
            _statisticSaving[1] = Color.green;
            _textValueStatisticSaving.text = ("<color=green>"
                + classProcedures.FormatDouble(_fDivisionResult) + "%</color> "+ LocalizationText.GetText("SavingNormal"));
            _imageLike.sprite = _spriteLike;
        }
        else
        {
            _statisticSaving[1] = Color.red;
            _textValueStatisticSaving.text = ("<color=red>"
                + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("SavingLess"));
            _imageLike.sprite = _spriteAttention;
        }
        // Turning the icon off and on again fires OnDisable and then OnEnable on its components
        // each time the charts are recalculated.
        _imageLike.gameObject.SetActive(false);
        _imageLike.gameObject.SetActive(true);
        // Same destroy-then-replace cycle as the other charts.
        Destroy(_textureStatisticSaving);
        _textureStatisticSaving = CircleDiagramm(
            new float[] { (100 - _fDivisionResult), _fDivisionResult }
            , _statisticSaving);
        _riStatisticSaving.texture = _textureStatisticSaving;
        /// Диаграмма затрат

        float[] _elementCosts = new float[8];
        // Index order is housing, nutrition, payments, transport, relaxation, personal, saving and
        // other. Slice i uses color i.
        Color[] _statisticColor = new Color[8];
        // With no costs yet every share is 0%, not 0/0.
        double _costsAllSumm = _clAmountData._AmountCostsAllSumm == 0 ? 1 : _clAmountData._AmountCostsAllSumm;

        ///Жилье
        _statisticColor[0] = Color.magenta;
        // The division is done in double and then cast before scaling, so housing 300 of costs
        // 1200 gives 25.
        _fDivisionResult = (float)(_clAmountData._AmountCostsHousingSumm / _costsAllSumm) * 100;
        _elementCosts[0] = _fDivisionResult;
        // The first category assigns the text and the later ones append to it, so each
        // recalculation starts the legend over.
        _textValueStatisticCosts.text = (
            "<color=magenta>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> "+LocalizationText.GetText("CostsHousing"));

        ///Питание
        _statisticColor[1] = Color.yellow;
        // Nutrition share, for example 240 of 1200 gives 20.
        _fDivisionResult = (float)(_clAmountData._AmountCostsNutritionSumm / _costsAllSumm) * 100;
        _elementCosts[1] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=yellow>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> "+ LocalizationText.GetText("CostsNutrition"));

        ///Платежи
        _statisticColor[2] = Color.blue;
        // Payments share of total costs.
        _fDivisionResult = (float)(_clAmountData._AmountCostsCommonDebtsSumm / _costsAllSumm) * 100;
        _elementCosts[2] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=blue>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> "+ LocalizationText.GetText("CostsCommonDebts"));

        ///Транспорт
        _statisticColor[3] = Color.red;
        // Transport share of total costs.
        _fDivisionResult = (float)(_clAmountData._AmountCostsTransportSumm / _costsAllSumm) * 100;
        _elementCosts[3] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=red>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("CostsTransport"));

        ///Отдых
        _statisticColor[4] = Color.cyan;
        // Relaxation share of total costs.
        _fDivisionResult = (float)(_clAmountData._AmountCostsRelaxationSumm / _costsAllSumm) * 100;
        _elementCosts[4] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=cyan>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("CostsRelaxation"));

        ///Личное
        _statisticColor[5] = Color.white;
        // Personal expenses share of total costs.
        _fDivisionResult = (float)(_clAmountData._AmountCostsPersonalExpensesSumm / _costsAllSumm) * 100;
        _elementCosts[5] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=white>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("CostsPersonalExpenses"));

        ///Экономия
        _statisticColor[6] = Color.green;
        // Saving is counted here as one of the cost categories, so it takes part of the 100% of
        // costs. This is unlike the saving chart above, which measures against income.
        _fDivisionResult = (float)(_clAmountData._AmountCostsSavingSumm / _costsAllSumm) * 100;
        _elementCosts[6] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=green>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("CostsSaving"));

        ///Другое
        _statisticColor[7] = Color.black;
        // The other category is read from the _AmountCostsOther field, which has no Summ suffix.
        _fDivisionResult = (float)(_clAmountData._AmountCostsOther / _costsAllSumm) * 100;
        _elementCosts[7] = _fDivisionResult;
        _textValueStatisticCosts.text += ("\n" +
          "<color=black>" + classProcedures.FormatDouble(_fDivisionResult) + "%</color> " + LocalizationText.GetText("CostsOther"));

        // If every share is 0, the slice total is 0, result_angle becomes NaN, every while test
        // fails and the chart stays fully transparent.
        Destroy(_textureStatisticCosts);
        // CircleDiagramm normalises by the sum of the eight shares, so the slices fill the whole
        // circle when that sum is positive.
        _textureStatisticCosts = CircleDiagramm(
            _elementCosts
            , _statisticColor);
        _riStatisticCosts.texture = _textureStatisticCosts;

        //Вывод данных по порядку
        SetCostsAmountDataSortered(_clAmountData);
    }

    /// <summary>
    /// Локализация статистики
    /// </summary>
    public void Localization()
    {
        _textStatisticRatioOfIncomeToExpenses.text =
            (LocalizationText.GetText("Cost-to-income-ratio"));//Доходы к затратам
        _textHeaderStatisticSaving.text =
            (LocalizationText.GetText("CostsSaving")+":");//Сумма экономии
        _textHeaderStatisticCosts.text =
            (LocalizationText.GetText("StatisticCosts") + ": 100%");//Общие затраты
    }
    //Рассчет процентов затрат по категориям и построение графика
    public Texture2D CircleDiagramm(float[] ElementCircle, Color[] colors)
    {
        //Задаем размер
        Texture2D texture = new Texture2D(128, 128);
        //Проходимся по пикселям и задаем им прозрачный цвет
        for (int y = 0; y <= 128; y++)
            for (int x = 0; x <= 128; x++)
                texture.SetPixel(y, x, Color.clear);

        //Общая стоимость
        float ElementCircleResult = 0;
        //Количество элементов
        int length = ElementCircle.Length;
        //Угол наклона
        float angleRadian;
        //Переменная для записи угла
        float angle = 0;
        //Радиус круга
        float radiusMax = 60;
        //Координаты центра в процентах: 100% - 128, 50% - 64
        float xCentrRadius = 64;
        // The disc is centred at (64,64) with radius 60, so rays reach x from 4 to 124, plus the
        // extra column at 125, inside the 128-pixel texture. For every whole degree up to a
        // slice's end, a ray of 60 pixels is drawn from radius 1 outward in that slice's color.
        float yCentrRadius = 64;


        //Проходимся по элементам и вычисляем общую стоимость
        for (int j = 0; j < length; j++)
            ElementCircleResult += ElementCircle[j];
        //Переписываем данные в процентное соотношение к 360 градусам, поскольку в окружности 360 градусов
        //И линию рендерим от 0 до 360

        
        float result_angle = 0;
        //Для каждого элемента окружности просчитываем на какой угол нужно сдвинуться из масива прейденных выше процентов
        for (int i = 0; i < length; i++)
        {
            // Shares converted to degrees and summed: slices 20 and 80 end at 72 and 360. The loop
            // below steps whole degrees up to the slice's end rounded to the nearest degree, so
            // fractions carry into the next slice and the circle closes.
            result_angle += (ElementCircle[i] / ElementCircleResult)*360;
            //Формула поиска одного грудуса в радианах x * Math.PI / 180
            //И для графика функции умножаем это значение умножаем на координаты x...y..
            while (angle < (result_angle - 0.5f) * Mathf.Deg2Rad)
            {
                //Количество радиан в 1 градусе
                angleRadian = Mathf.Deg2Rad;
                //Задаем цвет и прозрачность точек
                for (int radius = 1; radius <= radiusMax; radius++) 
                {
                    //Формула графика
                texture.SetPixel(Mathf.RoundToInt(xCentrRadius + radius * Mathf.Cos(angle)), Mathf.RoundToInt(yCentrRadius + radius * Mathf.Sin(angle)), colors[i]);
                // Rays one degree apart are about 1.05 pixels apart at radius 60 (60 times pi over
                // 180). The second pixel one column to the right widens each ray.
                texture.SetPixel(Mathf.RoundToInt(xCentrRadius + radius * Mathf.Cos(angle)) + 1, Mathf.RoundToInt(yCentrRadius + radius * Mathf.Sin(angle)), colors[i]);
                }
                //По этому в формулу графика подставляем угол в радианы angle * Mathf.Deg2Rad;
                angle += angleRadian;
            }
        }
        //Задаем цвет пикселям
                texture.Apply();
        // Apply uploads the pixels. The caller owns the returned texture and must Destroy it, as
        // RecalcStatistics does before each redraw.
        return texture;
    }

    /// <summary>
    /// Графики распределения затрат по категориям
    /// </summary>
    ///<param name="_clAmountData"></param>
    public void SetCostsAmountDataSortered(SaveLoadFile.clAmountData _clAmountData)
    {
        //Удаляем старую статистику по категориям
        foreach(GameObject _goAmountData in _ListGoCostsAmountDataSortered)
        {
            // Destroy takes effect at the end of the frame, but the list is cleared right away, so
            // only the new rows are tracked.
            Destroy(_goAmountData);
        }
        _ListGoCostsAmountDataSortered.Clear();
        //АмоунтДата упорядоченный по убыванию и только соединенный
        // Rows come out in the order given by GetAmountDataConnectedOrderByAmount. Per the comment
        // above, this is descending by amount.
        clAmountDataConnected _clAmountDataConnected = classProcedures.GetAmountDataConnectedOrderByAmount(_clAmountData);

        // One row per entry of the connected data, taking the amount and name from each value. The
        // rows come out in the order the dictionary enumerates.
        foreach (var _data in _clAmountDataConnected._AmountDataConnected)
        {
            //Создаем панельку в скролл вью
            GameObject _goStaticticsPanel = Instantiate(_goStatisticCostsSordedPrefab);
            //Убераим тэг чтобы не учитывался при реакции на клик
            _goStaticticsPanel.transform.tag = "Untagged";
            //Задаем родителя
            _goStaticticsPanel.transform.SetParent(_goPanelStatisticsScrollViewContent.transform);
            //Делаем масштабирование 1х1х1
            _goStaticticsPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            //Добавляем в масив элементов
            _ListGoCostsAmountDataSortered.Add(_goStaticticsPanel);
            // The instance copies the prefab's active state, so it is switched on here.
            _goStaticticsPanel.SetActive(true);
            //Задаем даныне
            StatisticCostsSorded _StatisticCostsSorded = _goStaticticsPanel.GetComponent<StatisticCostsSorded>();
            if (_goStaticticsPanel != null)
            {
                // Each row receives the category amount, the overall costs total of the same data
                // and the category name.
                _StatisticCostsSorded.SetData(_data.Value._Amount, _clAmountData._AmountCostsAllSumm, _data.Value._Name);
            }
        }
    }

    /// <summary>
    /// If multi-month mode is on, it switches back and reopens the panel. Because the panel is
    /// already open, that takes the refresh branch and resets to the current month. If the mode is
    /// off, it sets the flag and opens the month-range picker.
    /// </summary>
    public void ClickButtonWiewAllStatistics()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();
        if (_bViewAllStatistics)
        {
            _bViewAllStatistics = false;
            OpenPanelStatistics();

        }
        else
        {
            _bViewAllStatistics = true;
            OpenSelectStatisticMonthBetween();
        }
    }

    /// <summary>
    /// The list must hold at least one element, because [0] is read. The header uses the first and
    /// last elements as given, so the list order decides the range shown.
    /// </summary>
    public void RecalcStatisticsAllAndSet(List<SaveLoadFile.clAmountData> _clAmountDataAll)
    {
        _TextHeaderStatistics.text = (LocalizationText.GetText("StatisticsBetween") + " "
            + classProcedures.GetDateMMYYYY(_clAmountDataAll[0]._Date)
            +"-"
            + classProcedures.GetDateMMYYYY(_clAmountDataAll[_clAmountDataAll.Count - 1]._Date));
        // The label shows how many months were combined.
        _ButtonAllStatistic.GetComponentInChildren<Text>().text = _clAmountDataAll.Count.ToString();
        // The dictionaries of a new clAmountData are used directly below, so its constructor has
        // to create them.
        SaveLoadFile.clAmountData _clAmountDataStatistics = new SaveLoadFile.clAmountData();
        foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
        {
            _clAmountDataStatistics._AmountIncomeAllSumm += _clAmountData._AmountIncomeAllSumm;
            _clAmountDataStatistics._AmountCostsAllSumm += _clAmountData._AmountCostsAllSumm;
            _clAmountDataStatistics._AmountProfit += _clAmountData._AmountProfit;

            // Merges by key: a missing key is added with 0 and then increased. Key 3 holding 100
            // in one month and 50 in another ends at 150.
            foreach (KeyValuePair<int, double> _AmountIncomeKeyAmountPair in _clAmountData._AmountIncome)
            {
                if (!_clAmountDataStatistics._AmountIncome.ContainsKey(_AmountIncomeKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountIncome.Add(_AmountIncomeKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountIncome[_AmountIncomeKeyAmountPair.Key] += _AmountIncomeKeyAmountPair.Value;
            }

            // Each cost category adds its scalar total and then merges its keyed amounts in the
            // same way as income.
            _clAmountDataStatistics._AmountCostsHousingSumm += _clAmountData._AmountCostsHousingSumm;
            foreach (KeyValuePair<int, double> _AmountCostsHousingKeyAmountPair in _clAmountData._AmountCostsHousing)
            {
                if (!_clAmountDataStatistics._AmountCostsHousing.ContainsKey(_AmountCostsHousingKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsHousing.Add(_AmountCostsHousingKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsHousing[_AmountCostsHousingKeyAmountPair.Key] += _AmountCostsHousingKeyAmountPair.Value;
            }

            _clAmountDataStatistics._AmountCostsNutritionSumm += _clAmountData._AmountCostsNutritionSumm;
            foreach (KeyValuePair<int, double> _AmountCostsNutritionKeyAmountPair in _clAmountData._AmountCostsNutrition)
            {
                if (!_clAmountDataStatistics._AmountCostsNutrition.ContainsKey(_AmountCostsNutritionKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsNutrition.Add(_AmountCostsNutritionKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsNutrition[_AmountCostsNutritionKeyAmountPair.Key] += _AmountCostsNutritionKeyAmountPair.Value;
            }

            _clAmountDataStatistics._AmountCostsCommonDebtsSumm += _clAmountData._AmountCostsCommonDebtsSumm;
            foreach (KeyValuePair<int, double> _AmountCostsCommonDebtsKeyAmountPair in _clAmountData._AmountCostsCommonDebts)
            {
                if (!_clAmountDataStatistics._AmountCostsCommonDebts.ContainsKey(_AmountCostsCommonDebtsKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsCommonDebts.Add(_AmountCostsCommonDebtsKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsCommonDebts[_AmountCostsCommonDebtsKeyAmountPair.Key] += _AmountCostsCommonDebtsKeyAmountPair.Value;
            }

            _clAmountDataStatistics._AmountCostsTransportSumm += _clAmountData._AmountCostsTransportSumm;
            foreach (KeyValuePair<int, double> _AmountCostsTransportKeyAmountPair in _clAmountData._AmountCostsTransport)
            {
                if (!_clAmountDataStatistics._AmountCostsTransport.ContainsKey(_AmountCostsTransportKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsTransport.Add(_AmountCostsTransportKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsTransport[_AmountCostsTransportKeyAmountPair.Key] += _AmountCostsTransportKeyAmountPair.Value;
            }

            _clAmountDataStatistics._AmountCostsRelaxationSumm += _clAmountData._AmountCostsRelaxationSumm;
            foreach (KeyValuePair<int, double> _AmountCostsRelaxationKeyAmountPair in _clAmountData._AmountCostsRelaxation)
            {
                if (!_clAmountDataStatistics._AmountCostsRelaxation.ContainsKey(_AmountCostsRelaxationKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsRelaxation.Add(_AmountCostsRelaxationKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsRelaxation[_AmountCostsRelaxationKeyAmountPair.Key] += _AmountCostsRelaxationKeyAmountPair.Value;
            }

            _clAmountDataStatistics._AmountCostsPersonalExpensesSumm += _clAmountData._AmountCostsPersonalExpensesSumm;
            foreach (KeyValuePair<int, double> _AmountCostsPersonalExpensesKeyAmountPair in _clAmountData._AmountCostsPersonalExpenses)
            {
                if (!_clAmountDataStatistics._AmountCostsPersonalExpenses.ContainsKey(_AmountCostsPersonalExpensesKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsPersonalExpenses.Add(_AmountCostsPersonalExpensesKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsPersonalExpenses[_AmountCostsPersonalExpensesKeyAmountPair.Key] += _AmountCostsPersonalExpensesKeyAmountPair.Value;
            }

            // For other, only the scalar total is summed. No keyed amounts are merged for this
            // category.
            _clAmountDataStatistics._AmountCostsOther += _clAmountData._AmountCostsOther;
            _clAmountDataStatistics._AmountCostsSavingSumm += _clAmountData._AmountCostsSavingSumm;
            foreach (KeyValuePair<int, double> _AmountCostsSavingKeyAmountPair in _clAmountData._AmountCostsSaving)
            {
                if (!_clAmountDataStatistics._AmountCostsSaving.ContainsKey(_AmountCostsSavingKeyAmountPair.Key))
                {
                    _clAmountDataStatistics._AmountCostsSaving.Add(_AmountCostsSavingKeyAmountPair.Key, 0);
                }
                _clAmountDataStatistics._AmountCostsSaving[_AmountCostsSavingKeyAmountPair.Key] += _AmountCostsSavingKeyAmountPair.Value;
            }
        }
        // The combined totals go through the single-month path, so every chart shows the whole
        // period. The header and label set above stay unchanged.
        RecalcStatistics(_clAmountDataStatistics);
    }

    public void OpenSelectStatisticMonthBetween()
    {
        // The picker opens with the current month as both the start and the end of the range.
        _goSelectStatisticMonthBetween.GetComponent<SelectStatisticMonthBetween>().OpenSelectStatisticMonthBetween(Main._clAmountData._Date, Main._clAmountData._Date);
    }
}
