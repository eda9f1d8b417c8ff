// Draws each element with a data-chart attribute as an ECharts line chart: data-times holds the time
// labels and data-values the readings, each as the pages' code writes them ("'10:01','10:02'," and
// "21.5,22,"). Runs at load and again after each partial refresh of an UpdatePanel.
function chartSeries(text) {
    return (text || '').split(',').filter(function (item) { return item !== ''; })
        .map(function (item) { return item.replace(/'/g, ''); });
}

function drawCharts() {
    document.querySelectorAll('[data-chart]').forEach(function (element) {
        var chart = echarts.getInstanceByDom(element) || echarts.init(element);
        chart.setOption({
            title: { text: element.getAttribute('data-chart') },
            tooltip: { trigger: 'axis' },
            xAxis: { type: 'category', data: chartSeries(element.getAttribute('data-times')) },
            yAxis: { type: 'value' },
            series: [{ type: 'line', data: chartSeries(element.getAttribute('data-values')).map(Number) }]
        });
    });
}

window.addEventListener('load', function () {
    drawCharts();
    if (window.Sys && Sys.WebForms) {
        Sys.WebForms.PageRequestManager.getInstance().add_endRequest(drawCharts);
    }
});
